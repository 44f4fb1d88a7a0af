/*
 * Maps drawn cards onto a fixed pool of sprites used in turn, with currentCard pointing at the
 * next sprite. OnGetCard wraps the index and deals that sprite face down. OnShowCard gives the
 * same sprite its face and steps past it. OnPurple does the same for the dealt card, then faces
 * the following sprite with the second card.
 */
using static Assets.Cards.Deck;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Purple
{
    class CardsMediator:Mediator
    {
        [Inject]
        public CardsView view { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public GetCardSignal getCardSignal { get; set; }

        [Inject]
        public ShowCardSignal showCardSignal { get; set; }

        [Inject]
        public GetPurpleSignal getPurpleSignal { get; set; }

        private int currentCard;
        private Vector3 cardStartPos;

        public override void OnRegister()
        {
            base.OnRegister();
            for (int i = 0; i < view.cards.Length; i++)
            {
                view.CoverCard(view.cards[i]);
            }
            getCardSignal.AddListener(OnGetCard);
            showCardSignal.AddListener(OnShowCard);
            getPurpleSignal.AddListener(OnPurple);
            // Captured after covering, so OrderCards can send used sprites back to the first
            // sprite's position.
            view.startPos = view.cards[0].transform.position;
        }

        private void OnPurple(Card card, Card newCard)
        {
            // Relies on OnGetCard having wrapped the index. With 4 sprites and index 3, the dealt
            // card uses sprite 3, the wrap gives 0 for the new card, and the index ends at 1.
            cardSpriteController.SetCard(card, view.cards[currentCard]);
            view.ShowCard(view.cards[currentCard],0.5f);
            currentCard += 1;
            CheckCards();

            cardSpriteController.SetCard(newCard, view.cards[currentCard]);
            view.ShowPurple(view.cards[currentCard]);
            currentCard += 1;
        }

        private void OnShowCard(Card card)
        {
            cardSpriteController.SetCard(card,view.cards[currentCard]);
            view.ShowCard(view.cards[currentCard],1);
            // Not wrapped here; the next OnGetCard wraps it before using it.
            currentCard += 1;
        }

        private void OnGetCard()
        {
            CheckCards();
            view.GetCard(view.cards[currentCard]);
        }

        void CheckCards()
        {
            if (currentCard >= view.cards.Length)
            {
                currentCard = 0;
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
