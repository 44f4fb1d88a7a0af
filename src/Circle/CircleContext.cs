/*
 * Wires the circle game. Its signals, the rule and deck services and the sprite controller are
 * bound as singletons local to this context, and each view gets its mediator. StartSignal runs
 * CircleStartCommand, and CircleRoot creates the context in Unity's Start.
 */
using Assets.Cards.Audio;
using RTSF.Utils.Strange;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Cards.Circle
{
    class CircleContext : SignalContext
    {
        public CircleContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            // Unlike the audio signals these are not CrossContext, so only objects built by this
            // context share them.
            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnSelectCardSignal>().ToSingleton();
            injectionBinder.Bind<OnUpdateCircleSignal>().ToSingleton();
            
            injectionBinder.Bind<RulesModel>().ToSingleton();

            injectionBinder.Bind<RuleController>().ToSingleton();

            injectionBinder.Bind<DeckManager>().ToSingleton();

            injectionBinder.Bind<CardSpriteController>().ToSingleton();

            // The back button and message window use the same mediators as the difference game.
            mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();
            mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();

            mediationBinder.Bind<CircleCardsView>().To<CircleCardsMediator>();
            mediationBinder.Bind<RuleCardView>().To<RuleCardMediator>();

            mediationBinder.Bind<PlayersView>().To<PlayersMediator>();

            commandBinder.Bind<StartSignal>().To<CircleStartCommand>();
        }
    }

    public class CircleRoot : ContextView
    {
        public CircleRoot() { }
        void Start()
        {
            context = new CircleContext(this);
        }
    }
}
