/*
 * Runs the pyramid's face-down cards. On StartPhaseTwoSignal it shuffles and resets the deck,
 * passes the deck to the players controller, shows the pyramid and requests card 0. NewCardSignal
 * arms one position for flipping, and the next tap draws a card, paints and turns it there and
 * dispatches ShowCardSignal. A repeated request for the same position covers it and arms it again.
 * If that position is past the last card and the deck is complete, OnEndGameSignal is dispatched
 * instead.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections;

namespace Assets.Cards.Pyramid
{
    public class PyramidCardsMediator : Mediator
    {

        [Inject]
        public PyramidCardsView view { get; set; }

        [Inject]
        public StartPhaseTwoSignal startGameSignal { get; set; }

        [Inject]
        public ShowCardSignal showCardSignal { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public NewCardSignal newCardSignal { get; set; }

        [Inject]
        public PlayersController playerController { get; set; }

        [Inject]
        public OnEndGameSignal onEndGameSignal {get;set;}

        /// <summary>
        /// The last position passed to OnNewCard; it starts at -1 so that the first request, for 0,
        /// counts as new.
        /// </summary>
        private int currentCardIndex = -1;
        /// <summary>
        /// cardToFlip and isFlipAvailable form a one-shot arm: ShowACard sets them and a tap uses
        /// them up.
        /// </summary>
        private int cardToFlip = -1;

        /// <summary>
        /// The card drawn by the last flip, which is sent with ShowCardSignal.
        /// </summary>
        private Deck.Card card;

        private bool isFlipAvailable;

        public override void OnEnabled()
        {
            base.OnEnabled();

            startGameSignal.AddListener(OnStartGame);
            newCardSignal.AddListener(OnNewCard);
            playerController.OnCardFind += OnCardFind;

            for (int i = 0; i < view.cards.Length; i++)
            {
                // Each card starts turned face down, without animation.
                view.CoverCardInmediatly(i);
                view.cardsButtons[i].OnDownUIItem += OnDownCardButton;
            }

            // The first card's scale is taken as the rest scale for all cards and is used when a
            // found card is enlarged.
            view.cardOriginalScale = view.cards[0].scale;
         
            view.cardsContainer.SetActive(false);
        }

        private void OnDownCardButton(tk2dUIItem cardButton)
        {
         

            // Which button was tapped is ignored: any tap flips the armed position, and further
            // taps do nothing until a new card is armed.
            if (isFlipAvailable)
            {
                isFlipAvailable = false;
                FlipCard(cardToFlip);
                showCardSignal.Dispatch(card);
               
            }
        }

        private void OnStartGame()
        {
           
            deckManager.ShuffleDeck();
            deckManager.ResetIndexCards();
            // Called after the shuffle and index reset, with the deck itself passed in.
            playerController.RemovePlayersCards(deckManager);
            view.cardsContainer.SetActive(true);
            newCardSignal.Dispatch(0);

        }

        private void OnNewCard(int cardIndex)
        {

            // A new index only arms the card. The same index again, for example 3 after 3, covers
            // position 3 and arms it for another draw.
            if (currentCardIndex != cardIndex)
            {
                ShowACard(cardIndex);
            }else
            {
                StartCoroutine(GetCard(cardIndex));
            }

            currentCardIndex = cardIndex;

        }


        IEnumerator GetCard(int cardIndex)
        {

            // Play continues while the position exists or the deck is not yet complete; only a
            // position past the end with a complete deck ends the game.
            if (cardIndex < view.cards.Length || !deckManager.IsDeckComplete)
            {
                view.CoverCard(cardIndex);
                yield return new WaitForSeconds(0.001f);
                ShowACard(cardIndex);
            }
            else
            {
                onEndGameSignal.Dispatch();
 
            }
        }

        private void ShowACard(int index)
        {
            
            // Indices past the last card arm nothing, so taps are ignored until a valid index
            // arrives.
            if (index < view.cards.Length)
            {
                cardToFlip = index;
                isFlipAvailable = true;
            }

        }

        private void FlipCard(int cardIndex)
        {

            card = deckManager.GetCard();
            cardSpriteController.SetCard(card, view.cards[cardIndex]);
            view.ShowCard(cardIndex);

        }



        private void OnCardFind(int player, int card)
        {
            // Enlarges the pyramid card at currentCardIndex, the position most recently requested.
            StartCoroutine(view.CardOnPlayers(currentCardIndex));
        }



        public override void OnRemove()
        {
            base.OnRemove();
        }


    }

  
}
