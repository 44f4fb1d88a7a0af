/*
 * Runs on StartSignal in the player-setup scene; Execute does nothing.
 */
using strange.extensions.command.impl;

namespace Assets.Cards.Players
{

    class SelectPlayerStartCommand : Command
    {

        public override void Execute()
        {
        }

    }

}
