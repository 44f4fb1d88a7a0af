/*
 * Wires the player-setup scene. Signals and SelectPlayersController are bound as singletons so all
 * mediators share one instance of each. The count, name, message and common UI views get their
 * mediators, and StartSignal runs SelectPlayerStartCommand.
 */
using RTSF.Utils.Strange;
using UnityEngine;

namespace Assets.Cards.Players
{

    class SelectPlayerContext : SignalContext
    {
        public SelectPlayerContext(MonoBehaviour contextView) : base(contextView)
        {

        }

        protected override void mapBindings()
        {
            base.mapBindings();

            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();

            injectionBinder.Bind<SelectPlayersSignal>().ToSingleton();
            // The singleton binding is what lets the count and name mediators see the same
            // maxPlayers.
            injectionBinder.Bind<SelectPlayersController>().ToSingleton();
            injectionBinder.Bind<EditPlayersSignal>().ToSingleton();


            this.mediationBinder.Bind<PlayersNumberView>().To<PlayersNumberMediator>();
            this.mediationBinder.Bind<PlayersNameView>().To<PlayersNameMediator>();
            this.mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();
            this.mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();

            this.commandBinder.Bind<StartSignal>().To<SelectPlayerStartCommand>();

        }

    }
}
