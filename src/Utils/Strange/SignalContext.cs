using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace RTSF.Utils.Strange
{
    /// <summary>
    /// Dispatched once when a context launches; each context binds its start command to it.
    /// </summary>
    public class StartSignal : Signal { }

    /// <summary>
    /// A context whose commands are bound to signals; it starts by dispatching StartSignal.
    /// </summary>
    public class SignalContext : MVCSContext
    {
        public SignalContext(MonoBehaviour contextView) : base(contextView) { }

        public override void Launch()
        {
            base.Launch();
            injectionBinder.GetInstance<StartSignal>().Dispatch();
        }
    }
}
