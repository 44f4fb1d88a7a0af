/*
 * Creates the player-setup context when the scene object starts, passing itself as the context
 * view.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Cards.Players
{

    class SelectPlayerRoot : ContextView
    {

        void Start()
        {
            context = new SelectPlayerContext(this);
        }

    }

}
