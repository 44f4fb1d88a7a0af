/*
 * Displays the current player's name on a text mesh and exposes the button the player taps to take
 * a turn.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Circle
{
    public class PlayersView : View
    {
        public tk2dTextMesh playerLabel;
        public tk2dUIItem playerButton;

        public PlayersView() { }

        internal void NewPlayer(string playerName)
        {
            playerLabel.text = playerName;
        }
    }
}
