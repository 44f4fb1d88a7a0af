/*
 * Scene references for the skip window: its two buttons and its message text.
 */
using UnityEngine;

namespace Assets.Cards.Purple
{
    public class SkipTurnView:strange.extensions.mediation.impl.View
    {
        public tk2dUIItem yesButton;
        public tk2dUIItem noButton;
        public tk2dTextMesh message;
    }
}
