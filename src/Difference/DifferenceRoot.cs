/*
 * Scene entry point that creates the DifferenceContext in Unity's Start, wiring the difference
 * game.
 */
using Assets.Cards.Circle;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class DifferenceRoot : strange.extensions.context.impl.ContextView
    {
        public DifferenceRoot() { }
        void Start()
        {
            context = new DifferenceContext(this);
        }
    }
}
