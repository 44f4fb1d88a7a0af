/*
 * Unity's Start creates the PurpleContext with this object as its context view.
 */
using UnityEngine;
using RTSF.Utils.Strange;
using strange.extensions.context.impl;

namespace Assets.Cards.Purple
{
    class PurpleRoot : ContextView
    {
        void Start()
        {
            context = new PurpleContext(this);
        }
    }
}
