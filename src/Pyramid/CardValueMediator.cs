/*
 * Runs a higher, equal or lower guess round. When the start signal names the CardValue game, it
 * shows the view and deals a first card into sprite 0, then waits for one of three buttons. The
 * first press deals a second card into sprite 1, reveals it and sets the win flag by comparing
 * value[1] of the two cards. The drawn card is then saved through a signal, and after a fixed wait
 * the result goes out on the end-of-phase signal. Closing a general message resets and hides the
 * view if it is the one shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    internal class CardValueMediator : Mediator
    {
        [Inject]
        public CardValueView view { get; set; }
        [Inject]
        public StartGameSignal startGameSignal  { get; set; }
        [Inject]
        public EndGamePhaseOneSignal endGameSignal  { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }
        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public SavePlayerCardSignal saveCardSignal { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessage { get; set; }

        /// <summary>
        /// The comparison a button claims for the second card against the first: lower than, equal
        /// to or higher than.
        /// </summary>
        enum ButtonType { minor, equal, major }
        /// <summary>
        /// Card dealt at game start. Its value[1] is the reference for the comparison.
        /// </summary>
        private Deck.Card firstCard;
        /// <summary>
        /// Card dealt on the button press. It is also the card passed to the save signal.
        /// </summary>
        private Deck.Card currentCard;
        private bool isWinner;
        /// <summary>
        /// True only between the deal at game start and the first button press, so any later press
        /// in the same round is ignored.
        /// </summary>
        private bool isPlaying;
        
        /// <summary>
        /// Seconds NextRound waits between saving the card and reporting the result.
        /// </summary>
        private int WAITTIMEFORMESSAGE = 2;

        public override void OnRegister()
        {
            base.OnRegister();

            view.minorValueButton.OnDown += MinorValueButton_OnDown;
            view.equalValueButton.OnDown += EqualValueButton_OnDown;
            view.majorValueButton.OnDown += MajorValueButton_OnDown;

            startGameSignal.AddListener(OnStartGame);
            onGeneralMessage.AddListener(OnGeneralMessage);

            // Sprites go back to their start position and rotation before the view is hidden, so
            // the first StarGame animates from there.
            view.ResetGame();
            view.gameObject.SetActive(false);
        }

        private void OnGeneralMessage(bool isOpen, string message)
        {
            // Every game mediator listens to this same message signal. The activeSelf check limits
            // the reset to the view that was actually shown.
            if (!isOpen && view.gameObject.activeSelf)
            {
                view.ResetGame();
                view.gameObject.SetActive(false);
            }
        }

        private void OnStartGame(GameType type)
        {
            if (type == GameType.CardValue)
            {
                view.gameObject.SetActive(true);
                view.StarGame();
                // StarGame only starts the tweens, so the card is assigned to sprite 0 at once
                // while the sprite is still moving.
                firstCard = GetCard(view.cardSprite[0]);

                isPlaying = true;
            }
        }

        /// <summary>
        /// Draws the next card from the shared deck and assigns it to the given sprite. Each call
        /// uses up one card, two per round here.
        /// </summary>
        private Deck.Card GetCard(tk2dSprite cardSprite)
        {
            Deck.Card card = deckManager.GetCard();
            cardSpriteController.SetCard(card, cardSprite);

            Debug.Log(card.value[1] + " " + card.type + " " + card.color);
            return card;
        }

        private void MajorValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(ButtonType.major);
            }
        }

        private void EqualValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(ButtonType.equal);
            }
        }

        private void MinorValueButton_OnDown()
        {
            if (isPlaying)
            {
                CheckCards(ButtonType.minor);
            }
        }

        private void CheckCards(ButtonType button)
        {
            // Cleared first, so a second press during the wait cannot deal another card or change
            // the result.
            isPlaying = false;

            currentCard = GetCard(view.cardSprite[1]);
            view.ShowCard();

            // Worked case: first card value[1] is 7 and second is 9. Major wins, while equal and
            // minor lose. With both at 7, only equal wins.
            switch (button)
            {
                case ButtonType.major:
                    isWinner = currentCard.value[1] > firstCard.value[1];
                    break;
                case ButtonType.equal:
                    isWinner = currentCard.value[1] == firstCard.value[1];
                    break;

                case ButtonType.minor:
                    isWinner = currentCard.value[1] < firstCard.value[1];
                    break;
            }
            
            // The result is reported from a coroutine, so the revealed card stays on screen for
            // WAITTIMEFORMESSAGE seconds first.
            StartCoroutine(NextRound());
        }

        IEnumerator NextRound()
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
