/*
 * Exposes the back button that CommonUIMediator listens to.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    public class CommonUIView : View
    {
        public tk2dUIItem backButton;

        public CommonUIView() { }
    }
}
