/*
 * Views holding the store's game panels, each with a price label and a buy button that the
 * mediator fills in.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    public class GamesContainerView : View
    {
        public GameView[] games;
      
    }
}

namespace Assets.Cards
{
    public class GameView : View
    {
        public tk2dTextMesh valueText;
        public tk2dUIItem buyButton;
    }
}
