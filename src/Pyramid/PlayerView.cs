/*
 * Holds the scene references PlayerMediator uses for the next-player prompt: the label, the button
 * and the container.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    public class PlayerView : View
    {
        public tk2dTextMesh playerLabel;
        public tk2dUIItem nextPlayerButton;
        public GameObject nextPlayerContainer;

    }
}
