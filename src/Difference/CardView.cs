/*
 * Shows the answer card. Covering snaps it to its back at once, showing tweens it face-up, and
 * both play the flip sound.
 */
using Assets.Cards.Audio;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class CardView : View
    {
        [Inject]
        public PlayAudioSignal playAudio { get; set; }

        public tk2dSprite card;
        public tk2dUIItem cardButton;

        internal void ShowCard()
        {
            playAudio.Dispatch(Audio.AudioType.Flip);
            // Turns back to zero local rotation over half a second, undoing the 180° Y turn that
            // CoverCard applies.
            card.transform.DOLocalRotate(Vector3.zero, 0.5f);
        }

        internal void CoverCard()
        {
            playAudio.Dispatch(Audio.AudioType.Flip);
            card.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
}
