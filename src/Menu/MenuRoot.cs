using UnityEngine;
using strange.extensions.context.impl;

namespace Assets.Cards.Menu
{
    /// <summary>
    /// Strange context for the game menu; OneTimeController is a singleton so every injection
    /// shares it.
    /// </summary>
    internal class MenuContext : RTSF.Utils.Strange.SignalContext
    {
        public MenuContext(MonoBehaviour contextView) : base(contextView) { }

        protected override void mapBindings()
        {
            base.mapBindings();
            //Bind classes so you can request them with injection
            injectionBinder.Bind<OneTimeController>().ToSingleton();

            //Map all the views to mediators
            mediationBinder.Bind<SelectGameView>().To<SelectGameMediator>();
            mediationBinder.Bind<MenuView>().To<MenuMediator>();

            //Map the start command to start signal
            commandBinder.Bind<RTSF.Utils.Strange.StartSignal>()
                .To<MenuStartCommand>();
        }
    }
    /// <summary>
    /// Builds the context on Start, so bindings exist only from this scene's first frame.
    /// </summary>
    public class MenuRoot : ContextView
    {
        void Start()
        {
            context = new MenuContext(this);
        }
    }

}
