/*
 * Inspector references for phase two: six per-player sprite lists, which the mediator reads as
 * players 0 to 5, and one container per player holding those cards and a name label.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using System.Collections.Generic;

namespace Assets.Cards.Pyramid
{
    public class PlayerPhaseTwoView : View
    {

        public List<tk2dSprite> cardsPlayer1;
        public List<tk2dSprite> cardsPlayer2;
        public List<tk2dSprite> cardsPlayer3;
        public List<tk2dSprite> cardsPlayer4;
        public List<tk2dSprite> cardsPlayer5;
        public List<tk2dSprite> cardsPlayer6;

        public GameObject[] cardsPlayersContainer;




	}

}
