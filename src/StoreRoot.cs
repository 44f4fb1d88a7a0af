/*
 * Creates the store context on Start, using this object as the context view.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Cards
{

    public class StoreRoot : ContextView
    {

        void Start()
        {
            context = new StoreContext(this);
        }

    }


}
