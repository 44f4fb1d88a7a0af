/*
 * References for the message popup: its container, text label and close button, used by
 * MessageWindowMediator.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    public class MessageWindowView : View
    {
        public GameObject container;
        public tk2dTextMesh label;
        public tk2dUIItem CloseButton;
        public MessageWindowView() { }
    }
}
