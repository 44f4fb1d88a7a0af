/*
 * Runs a suit-guess round. When the start signal names TypeValue, it shows the view, deals one
 * card and waits for one of four suit buttons. The first press reveals the card and wins only if
 * the card's type equals the pressed suit. The card is then saved through a signal, and after
 * WAITTIMEFORMESSAGE seconds the result goes out on the end-of-phase signal. Closing a general
 * message resets and hides the view if it is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    public class TypeViewMediator : Mediator
    {
        [Inject]
        public TypeValueView view { get; set; }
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
        /// Card dealt at start. It is compared with the pressed suit and then saved.
        /// </summary>
        private Deck.Card card;
        private bool isWinner;
        /// <summary>
        /// Set after the deal and cleared by the first press, so later presses are ignored.
        /// </summary>
        private bool isPlaying;

        private int WAITTIMEFORMESSAGE = 2;

        public override void OnRegister()
        {
            base.OnRegister();

            view.clubsValueButton.OnDown += ClubsValueButton_OnDown;
            view.diamonsValueButton.OnDown += DiamonsValueButton_OnDown;
            view.heartsValueButton.OnDown += HeartsValueButton_OnDown;
            view.spadesValueButton.OnDown += SpadesValueButton_OnDown;

            onGeneralMessage.AddListener(OnGeneralMessage);
            startGameSignal.AddListener(OnStartType);

            view.gameObject.SetActive(false);
            view.ResetGame();
        }

        private void OnStartType(GameType type)
        {
            if (type == GameType.TypeValue)
            {
                view.gameObject.SetActive(true);
                GetCard();
                isPlaying = true;
            }
        }

        /// <summary>
        /// Starts the slide-in, then draws and assigns the card in the same call.
        /// </summary>
        private void GetCard()
        {
            view.StarGame();
            card = deckManager.GetCard();
            cardSpriteController.SetCard(card, view.cardSprite);
            Debug.Log(card.value[1] + " " + card.type + " " + card.color);
        }

        private void SpadesValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(Deck.CardType.Spades);
            }
        }

        private void HeartsValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(Deck.CardType.Hearts);
            }
        }

        private void DiamonsValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(Deck.CardType.Diamons);
            }
        }

        private void ClubsValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(Deck.CardType.Clubs);
            }
        }

        private void CheckCards(Deck.CardType type)
        {
            // Cleared before the coroutine starts, so no second press can change isWinner during
            // the wait.
            isPlaying = false;
            view.ShowCard();
            // Example: if the card's type is Hearts, pressing Hearts wins and any other suit
            // button loses.
            isWinner = card.type == type;

            StartCoroutine(NextRound());
        }

        /// <summary>
        /// Saves the card first, then waits WAITTIMEFORMESSAGE seconds before reporting, so the
        /// revealed card stays visible for that time.
        /// </summary>
        IEnumerator NextRound()
        {
            saveCardSignal.Dispatch(card);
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
