/*
 * Builds the dependency bindings for the Pyramid scene. Signals and controllers are singletons, so
 * every class that injects one gets the same instance. That lets a Dispatch in one class reach
 * listeners added in another, and lets all classes share PlayersController's card lists. Views are
 * mapped to mediators, and StartSignal is bound to PyramindStartCommand.
 */
using UnityEngine;
using RTSF.Utils.Strange;
using strange.extensions.signal.impl;
using Assets.Cards.Audio;

namespace Assets.Cards.Pyramid
{
    class PyramidContext : SignalContext
    {
        public PyramidContext(MonoBehaviour contextView) : base(contextView)
        {

        }

        protected override void mapBindings()
        {
            base.mapBindings();
            // Classes that are not MonoBehaviours, such as PlayersController, run their coroutines
            // through this single runner.
            injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>().ToSingleton();

            injectionBinder.Bind<StartTestSignal>().ToSingleton();
            injectionBinder.Bind<PlayerSelectSignal>().ToSingleton();
            injectionBinder.Bind<StartPlayerSignal>().ToSingleton();
            injectionBinder.Bind<StartGameSignal>().ToSingleton();
            injectionBinder.Bind<EndGamePhaseOneSignal>().ToSingleton();
            injectionBinder.Bind<StartPhaseTwoSignal>().ToSingleton();
            // Names in this file resolve from Assets.Cards.Pyramid, so these are not the Purple
            // signals of the same names.
            injectionBinder.Bind<ShowCardSignal>().ToSingleton();
            injectionBinder.Bind<SavePlayerCardSignal>().ToSingleton();
            injectionBinder.Bind<NextPlayerSignal>().ToSingleton();
            injectionBinder.Bind<NewCardSignal>().ToSingleton();
            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnDrinkMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnEndGameSignal>().ToSingleton();

            // Bind Models and Controllers as Singletons
            injectionBinder.Bind<PyramidController>().ToSingleton();
            injectionBinder.Bind<CardSpriteController>().ToSingleton();
            injectionBinder.Bind<PlayersController>().ToSingleton();
            injectionBinder.Bind<DeckManager>().ToSingleton();

            // Map Views To Mediators
            mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();
            mediationBinder.Bind<ColorView>().To<ColorMediator>();
            mediationBinder.Bind<CardValueView>().To<CardValueMediator>();
            mediationBinder.Bind<TypeValueView>().To<TypeViewMediator>();
            mediationBinder.Bind<RangeValueView>().To<RangeValueMediator>();
            // This is not the Purple PlayerMediator, because Assets.Cards.Purple is not imported
            // here.
            mediationBinder.Bind<PlayerView>().To<PlayerMediator>();
            mediationBinder.Bind<PyramidCardsView>().To<PyramidCardsMediator>();
            mediationBinder.Bind<PlayerPhaseTwoView>().To<PlayerPhaseTwoMediator>();
            mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();

            // Bind start commands
            commandBinder.Bind<StartSignal>().To<PyramindStartCommand>();
        }
    }
}
