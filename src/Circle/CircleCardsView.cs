/*
 * Holds the scene references for the card circle and offers two ways to turn a card. ShowCard
 * plays the flip sound and tweens the card's local rotation back to zero over half a second.
 * CoverCard sets its world rotation to 180 degrees about Y at once.
 */
using Assets.Cards.Audio;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using AudioType = Assets.Cards.Audio.AudioType;

namespace Assets.Cards.Circle
{
    public class CircleCardsView : View
    {
        public GameObject container;
        public Transform pointer;
        public Transform setCardPos;
        public tk2dUIItem[] cardsButtons;

        [Inject]
        public PlayAudioSignal playAudio { get; set; }

        public CircleCardsView() { }

        internal void ShowCard(Transform card)
        {
            playAudio.Dispatch(AudioType.Flip);
            card.DOLocalRotate(Vector3.zero, 0.5f);
        }

        internal void CoverCard(Transform card)
        {
            card.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }
}
