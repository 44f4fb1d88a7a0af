/*
 * Runs on StartSignal in the store scene; Execute does nothing.
 */
using strange.extensions.command.impl;

namespace Assets.Cards
{

    class StoreStartCommand : Command
    {
        public override void Execute()
        {
        }
    }

}
