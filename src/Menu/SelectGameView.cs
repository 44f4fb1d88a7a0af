/*
 * The menu view: the game buttons, named by position, and the page button.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Menu
{
    public class SelectGameView : View
    {
        public tk2dUIItem[] gameButton;
        public tk2dUIItem nextButton;
    }
}
