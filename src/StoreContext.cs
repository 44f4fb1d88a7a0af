/*
 * Wires the store scene: OnGeneralMessageSignal as a singleton, mediators for the games container,
 * common UI, message window and store views, and StoreStartCommand on StartSignal. The games
 * mediator finds its StoreController in the scene rather than through this context.
 */
using RTSF.Utils.Strange;
using UnityEngine;

namespace Assets.Cards
{

    public class StoreContext : SignalContext
    {
        public StoreContext(MonoBehaviour contextView) : base(contextView)
        {

        }

        protected override void mapBindings()
        {
            base.mapBindings();

            injectionBinder.Bind<OnGeneralMessageSignal>().ToSingleton();

            this.mediationBinder.Bind<GamesContainerView>().To<GamesContainerMediator>();
            this.mediationBinder.Bind<CommonUIView>().To<CommonUIMediator>();
            this.mediationBinder.Bind<MessageWindowView>().To<MessageWindowMediator>();
            this.mediationBinder.Bind<StoreView>().To<StoreMediator>();

            this.commandBinder.Bind<StartSignal>().To<StoreStartCommand>();

        }

    }


}
