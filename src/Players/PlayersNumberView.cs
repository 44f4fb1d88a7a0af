/*
 * Inspector references for the player-count panel and its count buttons.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Players
{

    public class PlayersNumberView : View
    {

        public tk2dUIItem[] playersButton;

        public UnityEngine.GameObject selectContainer;

        



	}

}
