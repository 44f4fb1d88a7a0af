/*
 * Sets up the audio context. Its three audio signals are bound as cross-context singletons, so
 * other contexts inject the same instances. Each AudioView gets an AudioMediator. AudioRoot builds
 * the context in Unity's Start.
 */
using RTSF.Utils.Strange;
using UnityEngine;
using Assets.Cards.Menu;
using strange.extensions.context.impl;

namespace Assets.Cards.Audio
{
    class AudioContext : SignalContext
    {
        public AudioContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            injectionBinder.Bind<PlayAudioSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayAudioDelaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StopAudioSignal>().ToSingleton().CrossContext();

            mediationBinder.Bind<AudioView>().To<AudioMediator>();

            // StartSignal runs AudioStartCommand, whose Execute is empty.
            commandBinder.Bind<StartSignal>().To<AudioStartCommand>();
        }
    }

    class AudioRoot : ContextView
    {
        public AudioRoot() { }
        void Start()
        {
            context = new AudioContext(this);
        }
    }
}
