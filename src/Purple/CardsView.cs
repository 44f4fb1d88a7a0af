/*
 * Animates the Purple game's card sprites with DOTween and queues the matching sounds. Dealt cards
 * slide right face down. Revealed cards flip and slide to a pile on the left. The purple reveal
 * slides further right, flips and then joins the pile. When a card lands, the one that landed
 * before it returns to startPos face down, so one card rests on the pile at a time.
 */
using UnityEngine;

using Assets.Cards.Audio;
using DG.Tweening;
using AudioType = Assets.Cards.Audio.AudioType;

namespace Assets.Cards.Purple
{
    public class CardsView : strange.extensions.mediation.impl.View
    {
        public tk2dSprite[] cards;
        [HideInInspector]
        public Vector3 startPos;

        [Inject]
        public PlayAudioDelaySignal playAudio { get; set; }

        tk2dSprite lastCard;
        
        internal void GetCard(tk2dSprite card)
        {
            card.gameObject.SetActive(true);
            SetSortingOrder(card, 2);

            playAudio.Dispatch(AudioType.CardSwap,0);
            card.transform.DOLocalMoveX(1.78f, 0.5f);
        }

        public void ShowCard(tk2dSprite card,float delay)
        {
            playAudio.Dispatch(AudioType.Flip, 0);
            card.transform.DOLocalRotate(Vector3.zero, 0.5f);
            playAudio.Dispatch(AudioType.CardSwap, delay);
            // Sound delays equal the tween delays, so each flip and slide is heard as it starts.
            card.transform.DOLocalMoveX(-1.65f, 0.5f).SetDelay(delay).OnComplete(() => { OrderCards(card); });
        }

        public void ShowPurple(tk2dSprite card)
        {
            playAudio.Dispatch(AudioType.CardSwap,0);
            card.transform.DOLocalMoveX(3.28f, 0.5f);
            playAudio.Dispatch(AudioType.Flip, 0.5f);
            card.transform.DOLocalRotate(Vector3.zero, 0.5f).SetDelay(0.5f);
            playAudio.Dispatch(AudioType.CardSwap, 1.5f);
            card.transform.DOLocalMoveX(-1.65f, 0.5f).SetDelay(1.5f).OnComplete(() => { OrderCards(card); });
        }
            

        internal void CoverCard(tk2dSprite card)
        {
            // A 180° turn around Y shows the back; the reveals rotate back to zero.
            card.transform.rotation = Quaternion.Euler(0, 180, 0);
            SetSortingOrder(card,2);
        }

        private static void SetSortingOrder(tk2dSprite card,int order)
        {
            card.SortingOrder = order;
            // Also sets the second tk2dSprite found under the card so both draw at the same order;
            // a card with fewer than two makes this index throw.
            card.GetComponentsInChildren<tk2dSprite>()[1].SortingOrder = order;
        }

        void OrderCards(tk2dSprite card)
        {
            if (lastCard)
            {
                lastCard.transform.position = startPos;
                CoverCard(lastCard);
            }
            // Order 0 puts the resting card behind sprites that are still at order 2.
            SetSortingOrder(card, 0);
            lastCard = card;
        }
    }
}
