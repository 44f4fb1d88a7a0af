/*
 * Holds the next-player panel's label and button; NewPlayer writes the shown name.
 */
using UnityEngine;

namespace Assets.Cards.Purple
{
    class PlayersView:strange.extensions.mediation.impl.View
    {
        public tk2dTextMesh playerLabel;
        public tk2dUIItem playerButton;

        internal void NewPlayer(string playerName)
        {
            playerLabel.text = playerName;
        }
    }
}
