/*
 * The turn prompt: a tappable button plus a label that NewPlayer sets to the current player's
 * name.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Difference
{
    public class PlayerView : View
    {
        public tk2dTextMesh playerLabel;
        public tk2dUIItem playerButton;

        internal void NewPlayer(string playerName)
        {
            playerLabel.text = playerName;
        }
    }
}
