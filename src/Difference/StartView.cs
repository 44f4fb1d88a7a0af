/*
 * The start message panel: its root object, a close button and a text label.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class StartView : View
    {
        public GameObject container;
        public tk2dUIItem closeButton;
        public tk2dTextMesh label;
    }
}
