/*
 * Unity's Start creates the PyramidContext with this object as its context view.
 */
using UnityEngine;
using RTSF.Utils.Strange;

namespace Assets.Cards.Pyramid
{
    class PyramidRoot : strange.extensions.context.impl.ContextView
    {
        void Start()
        {
            context = new PyramidContext(this);
        }
    }
}
