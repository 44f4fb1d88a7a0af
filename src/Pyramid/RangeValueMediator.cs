/*
 * Runs an in-or-out range guess. When the start signal names RangeValue, it shows the view and
 * deals two bounding cards into sprites 0 and 1. The first press of In or Out deals a third card
 * into sprite 2, reveals it and sets the win flag by comparing its value[1] with the min and max
 * of the two bounds. The card is saved through a signal, and after WAITTIMEFORMESSAGE seconds the
 * result goes out on the end-of-phase signal. Closing a general message resets and hides the view
 * if it is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    public class RangeValueMediator : Mediator
    {
        [Inject]
        public RangeValueView view { get; set; }
        [Inject]
        public StartGameSignal startGameSignal { get; set; }
        [Inject]
        public EndGamePhaseOneSignal endGameSignal { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }
        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public SavePlayerCardSignal saveCardSignal { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessage { get; set; }

        /// <summary>
        /// The two bounds dealt at start. Their order does not matter, because both checks take Min
        /// and Max.
        /// </summary>
        private Deck.Card firstCard;
        private Deck.Card secondCard;
        /// <summary>
        /// The third card, which is compared against the bounds and then saved.
        /// </summary>
        private Deck.Card currentCard;
        private bool isWinner;
        /// <summary>
        /// True only between the deal and the first press, so later presses are ignored.
        /// </summary>
        private bool isPlaying;

        private int WAITTIMEFORMESSAGE = 2;

        public override void OnRegister()
        {
            base.OnRegister();

            view.outButton.OnDown += OutButton_OnDown;
            view.inButton.OnDown += InButton_OnDown;

            onGeneralMessage.AddListener(OnGeneralMessage);
            startGameSignal.AddListener(OnStartGame);

            view.gameObject.SetActive(false);
            view.ResetGame();
        }

        private void OnStartGame(GameType type)
        {
            if (type == GameType.RangeValue)
            {
                view.gameObject.SetActive(true);
                view.StarGame();
                firstCard = GetCard(view.cardSprite[0]);
                secondCard = GetCard(view.cardSprite[1]);

                isPlaying = true;
            }
        }

        /// <summary>
        /// Draws from the shared deck and assigns the card to the given sprite. Each call uses up
        /// one card, three per round.
        /// </summary>
        private Deck.Card GetCard(tk2dSprite cardSprite)
        {
            Deck.Card card = deckManager.GetCard();
            cardSpriteController.SetCard(card, cardSprite);

            Debug.Log(card.value[1] + " " + card.type + " " + card.color);
            return card;
        }

        private void InButton_OnDown()
        {
            if (isPlaying)
            {
                isPlaying = false;
                currentCard = GetCard(view.cardSprite[2]);
                view.ShowCard();

                // Bounds are inclusive. With bounds 4 and 9, a 4, a 6 or a 9 wins, while a 3 or a
                // 10 loses.
                if (currentCard.value[1] <= Mathf.Max(firstCard.value[1], secondCard.value[1]) && currentCard.value[1] >= Mathf.Min(firstCard.value[1], secondCard.value[1]))
                {
                    isWinner = true;
                }
                else
                {
                    isWinner = false;
                }               

                StartCoroutine(NextRound());

            }
        }

        private void OutButton_OnDown()
        {
            if (isPlaying)
            {
                isPlaying = false;

                currentCard = GetCard(view.cardSprite[2]);
                view.ShowCard();

                // Starts as a loss, and only a value strictly outside the bounds wins, so a value
                // equal to a bound loses. With bounds 4 and 9, a 3 or a 10 wins.
                isWinner = false;

               
                if (currentCard.value[1] > Mathf.Max(firstCard.value[1], secondCard.value[1]))
                {
                    isWinner = true;
                }
                else if (currentCard.value[1] < Mathf.Min(firstCard.value[1], secondCard.value[1]))
                {
                    isWinner = true;
                }

                StartCoroutine(NextRound());
            }
        }

        /// <summary>
        /// Saves the card at once, then waits before reporting the result.
        /// </summary>
        IEnumerator NextRound()
        {
            saveCardSignal.Dispatch(currentCard);
            yield return new WaitForSeconds(WAITTIMEFORMESSAGE);
            endGameSignal.Dispatch(isWinner);
        }

        private void OnGeneralMessage(bool isOpen, string message)
        {
            // Every game mediator hears this signal. The activeSelf check confines the reset to
            // the view that is shown.
            if (!isOpen && view.gameObject.activeSelf)
            {
                view.ResetGame();
                view.gameObject.SetActive(false);
            }
        }        

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
