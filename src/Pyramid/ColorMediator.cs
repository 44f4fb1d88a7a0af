/*
 * Runs a red-or-black guess round. When the start signal names the Color game, it shows the view
 * and deals one card into its single sprite. The first press of either button reveals the card and
 * sets the win flag by comparing the card's color with the button's color. It then saves the card
 * through a signal and, after WAITTIMEFORMESSAGE seconds, dispatches the result on the
 * end-of-phase signal. Closing a general message resets and hides the view if it is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    class ColorMediator : Mediator
    {
        [Inject]
        public ColorView view { get; set; }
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
        /// Card dealt at start. Both the color check and the save signal use it.
        /// </summary>
        private Deck.Card currentCard;
        private bool isWinner;
        /// <summary>
        /// Set after the deal and cleared on the first press, so only one guess counts per round.
        /// </summary>
        private bool isPlaying;

        private int WAITTIMEFORMESSAGE = 2;
        public override void OnRegister()
        {
            base.OnRegister();

            view.redButton.OnDown += RedButton_OnDown;
            view.blackButton.OnDown += BlackButton_OnDown;

            startGameSignal.AddListener(OnStartGame);
            onGeneralMessage.AddListener(OnGeneralMessage);

            view.gameObject.SetActive(false);
            view.ResetGame();
        }

        private void OnGeneralMessage(bool isOpen, string message)
        {
            // The activeSelf check keeps this mediator from resetting when another game's view was
            // the one shown.
            if (!isOpen && view.gameObject.activeSelf)
            {
                view.ResetGame();
                view.gameObject.SetActive(false);
            }
        }

        private void OnStartGame(GameType type)
        {
            if (type == GameType.Color)
            {
                view.gameObject.SetActive(true);
                GetCard();
                isPlaying = true;
            }
        }

        /// <summary>
        /// Starts the slide-in first, then draws and assigns the card in the same frame.
        /// </summary>
        private void GetCard()
        {
            view.StarGame();
            currentCard = deckManager.GetCard();
            cardSpriteController.SetCard(currentCard, view.cardSprite);
        }

        private void RedButton_OnDown()
        {
            if (isPlaying)
            {
                isPlaying = false;
                view.ShowCard();
                // Wins only when the card's color is Red; any other color loses.
                isWinner = currentCard.color == Deck.Color.Red;
                StartCoroutine(EndGame());
            }
        }

        private void BlackButton_OnDown()
        {
            if (isPlaying)
            {
                isPlaying = false;
                view.ShowCard();

                isWinner = currentCard.color == Deck.Color.Black;
                StartCoroutine(EndGame());
            }
        }

        /// <summary>
        /// Saves the card at once, then waits before reporting, so the revealed card stays on
        /// screen for that time.
        /// </summary>
        IEnumerator EndGame()
        {
            saveCardSignal.Dispatch(currentCard);
            yield return new WaitForSeconds(WAITTIMEFORMESSAGE);
            endGameSignal.Dispatch(isWinner);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
