/*
 * Wires the difference game. Its signals, model, controller, deck and sprite controller are bound
 * as singletons local to this context, and each view gets its mediator. StartSignal runs
 * DifferenceStartCommand.
 */
using Assets.Cards.Audio;
using Assets.Cards.Circle;
using RTSF.Utils.Strange;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class DifferenceContext : SignalContext
    {
        public DifferenceContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            injectionBinder.Bind<UpdateGameStateSignal>().ToSingleton();
            injectionBinder.Bind<UpdateInfoSignal>().ToSingleton();
            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();
            // Inside Assets.Cards.Difference this names the Difference OnSelectCardSignal, not the
            // Circle one, because types in the enclosing namespace take precedence over using
            // directives.
            injectionBinder.Bind<OnSelectCardSignal>().ToSingleton();
            injectionBinder.Bind<OnEndGameSignal>().ToSingleton();

            injectionBinder.Bind<DifferenceModel>().ToSingleton();
            // DifferenceController registers its listeners in its PostConstruct method, so it
            // reacts to signals only once the injector has created it.
            injectionBinder.Bind<DifferenceController>().ToSingleton();

            injectionBinder.Bind<DeckManager>().ToSingleton();

            injectionBinder.Bind<CardSpriteController>().ToSingleton();

            mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();
            mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();
            mediationBinder.Bind<InfoView>().To<InfoMediator>();

            mediationBinder.Bind<CardView>().To<CardMediator>();
            mediationBinder.Bind<SelectView>().To<SelectMediator>();
            mediationBinder.Bind<StartView>().To<StartMediator>();
            mediationBinder.Bind<PlayerView>().To<PlayerMediator>();


            commandBinder.Bind<StartSignal>().To<DifferenceStartCommand>();
        }
    }
}
