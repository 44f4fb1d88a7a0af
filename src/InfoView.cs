/*
 * Holds the text mesh that InfoMediator writes the info line into.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    public class InfoView : View
    {
        public GameObject container;
        public tk2dTextMesh label;

        public InfoView() { }
    }
}
