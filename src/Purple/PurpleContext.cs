/*
 * Sets up dependency injection for the Purple game. It registers shared services and signals,
 * pairs views with mediators, and makes PurpleStartCommand the handler of the start signal.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace Assets.Cards.Purple
{
    public class PurpleContext : RTSF.Utils.Strange.SignalContext
    {
        public PurpleContext(MonoBehaviour contextView) : base(contextView) { }

        protected override void mapBindings()
        {
            base.mapBindings();
            //Bind classes so you can request them with injection
            injectionBinder.Bind<RTSF.Utils.Strange.IRoutineRunner>().To<RTSF.Utils.Strange.RoutineRunner>().ToSingleton();
            // Binding each signal as a singleton gives every injection point the same instance.
            // This is what lets a Dispatch in one mediator reach listeners added in another.
            injectionBinder.Bind<UpdateGameStateSignal>().ToSingleton();
            injectionBinder.Bind<SelectButtonSignal>().ToSingleton();
            injectionBinder.Bind<ShowCardSignal>().ToSingleton();
            injectionBinder.Bind<GetCardSignal>().ToSingleton();
            injectionBinder.Bind<GetPurpleSignal>().ToSingleton();
            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnPurpleLoseMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnOpenSkipWindowSignal>().ToSingleton();
            injectionBinder.Bind<OnAnswerSkipWindowSignal>().ToSingleton();

            // The card sprites, the game controller and the deck are singletons too, so commands
            // and mediators share one deck and one state.
            injectionBinder.Bind<CardSpriteController>().ToSingleton();

            injectionBinder.Bind<PurpleController>().ToSingleton();
            injectionBinder.Bind<DeckManager>().ToSingleton();





            //Map all the views to mediators
            mediationBinder.Bind<CardsView>().To<CardsMediator>();
            // Each pairing has Strange create and attach the mediator when a view of that type
            // registers with the context.
            mediationBinder.Bind<ButtonsView>().To<ButtonsMediator>();
            mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();
            // The turn prompt: this namespace's own PlayersView and PlayerMediator.
            mediationBinder.Bind<PlayersView>().To<PlayerMediator>();
            mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();

        mediationBinder.Bind<SkipTurnView>().To<SkipTurnMediator>();



        //Map the start command to start signal
        commandBinder.Bind<RTSF.Utils.Strange.StartSignal>()
                .To<PurpleStartCommand>();
        }
    }
}
