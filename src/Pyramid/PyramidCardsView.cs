/*
 * Animates the pyramid cards: turning face down at once or with a tween, turning face up after a
 * delay, and a temporary enlargement. Each turn also dispatches a sound through
 * PlayAudioDelaySignal.
 */
using strange.extensions.mediation.impl;
using DG.Tweening;
using UnityEngine;
using Assets.Cards.Audio;
using System.Collections;

namespace Assets.Cards.Pyramid
{

    public class PyramidCardsView : View
    {

        [HideInInspector]
        public Vector3 cardOriginalScale;

        public GameObject cardsContainer;

        public tk2dSprite[] cards;

        public tk2dUIItem[] cardsButtons;

        [Inject]
        public PlayAudioDelaySignal playAudio {get;set;}

        public void CoverCardInmediatly(int cardIndex)
        {
            playAudio.Dispatch(AudioType.Flip,0);
            // This is a relative turn by 180 degrees, while the DORotate calls below use absolute
            // angles: 180 for face down and 0 for face up.
            cards[cardIndex].transform.Rotate(Vector3.up, 180);

        }

        public void CoverCard(int cardIndex)
        {
            playAudio.Dispatch(AudioType.CardSwap, 0);
			cards[cardIndex].transform.DORotate(Vector3.up * 180.0f, 0.3f);
          
        }

        internal void ShowCard(int cardIndex)
        {
            playAudio.Dispatch(AudioType.Flip, 0.5f);
            // The turn starts after 0.5 s, the same value that is passed with the flip sound.
            cards[cardIndex].transform.DORotate(Vector3.zero, 0.5f).SetDelay(0.5f);
        }

        internal IEnumerator CardOnPlayers(int currentCardIndex)
        {

            // Grows the card to 1.3 times the rest scale over 0.5 s, holds it until 3 s have
            // passed, then snaps it back.
            DOTween.To(() => cards[currentCardIndex].scale, x => cards[currentCardIndex].scale = x, cardOriginalScale * 1.3f, 0.5f);
            yield return new WaitForSeconds(3);
            cards[currentCardIndex].scale = cardOriginalScale;

        }
    }

}
