/*
 * Runs the rules of the Purple guessing game. Each Starting state draws a card after a 1-second
 * pause, has it dealt face down and enables guessing. A guess is scored against the drawn card's
 * colour, or against the previous card's value[1]; purple draws a second card and needs the two
 * colours to differ. A right guess adds to a running count and, past cardsForNextTurn, offers to
 * pass the turn. A wrong one shows the count and resets it, and closing the resulting message
 * either draws again or moves to the next player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RTSF.Utils.Strange;
using static Assets.Cards.Deck;
using Assets.Cards.Players;

namespace Assets.Cards.Purple
{
    public class PurpleController
    {
        [Inject]
        public UpdateGameStateSignal updateGameState { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }
        
        [Inject]
        public ShowCardSignal showCardSignal { get; set; }

        [Inject]
        public GetCardSignal getCardSignal { get; set; }

        [Inject]
        public GetPurpleSignal getPurpleSignal { get; set; }

        [Inject]
        public SelectButtonSignal selectButtonSignal { get; set; }

        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }

        [Inject]
        public OnPurpleLoseMessageSignal onPurpleLoseMessage { get; set; }

        [Inject]
        public IRoutineRunner runner { get; set; }

        [Inject]
        public OnOpenSkipWindowSignal onOpenSkipWindow { get; set; }

        [Inject]
        public OnAnswerSkipWindowSignal onAnswerSkipWindow { get; set; }

        private Card currentCard;
        /// <summary>
        /// Reference for equal, minor and major; it is kept across turns and players and only set
        /// in OnSelect.
        /// </summary>
        private Card lastCard;
        /// <summary>
        /// Result of the latest guess, read when its message closes to choose between drawing again
        /// and passing the turn.
        /// </summary>
        private bool isCorrect;
        /// <summary>
        /// The skip offer opens once totalCards exceeds this value, which is 2 and only ever reset
        /// to 2.
        /// </summary>
        private int cardsForNextTurn = 2;
        /// <summary>
        /// Cards counted in the current run of right guesses; a purple guess counts as two.
        /// </summary>
        private int totalCards;

        private int currentPlayer;

        string messPURPLEACUMULATED = LocalizationText.GetText("messPURPLEACUMULATED");
        string messPURPLEACUMULATEDone = LocalizationText.GetText("messPURPLEACUMULATEDone");
        string messPURPLEYOUDRINK = LocalizationText.GetText("messPURPLEYOUDRINK");
        string messPURPLEYOUDRINKone = LocalizationText.GetText("messPURPLEYOUDRINKone");
        [PostConstruct]
        public void PostContructor()
        {
            updateGameState.AddListener(OnUpdateGame);
            selectButtonSignal.AddListener(OnSelect);
            onGeneralMessageSignal.AddListener(onGeneralMessage);
            onAnswerSkipWindow.AddListener(OnAswerSkip);
        }

        private void onGeneralMessage(bool isShow, string message)
        { 
            if (!isShow)
            {
                if (isCorrect)
                {
                    runner.StartCoroutine(GetCard());
                }
                else
                {
                    CheckNextPlayer();
                }
            }    
        }

        private void CheckNextPlayer()
        {
            // Wraps at PlayersModel.TotalPlayers, so with two players 1 becomes 0.
            currentPlayer++;
            if (currentPlayer >= PlayersModel.TotalPlayers)
            {
                currentPlayer = 0;
            }
            updateGameState.Dispatch(GameState.NextPlayer);
        }

        private void OnUpdateGame(GameState state)
        {
            if (state == GameState.Starting)
            {
                runner.StartCoroutine(GetCard());
            }
        }


        private IEnumerator GetCard()
        {
            // ShowCard comes first, so ButtonsMediator ignores presses until Playing is
            // dispatched.
            updateGameState.Dispatch(GameState.ShowCard);
            yield return new WaitForSeconds(1);
            // The card is drawn before the view deals it, so currentCard is set by the time
            // guesses are possible.
            currentCard = deckManager.GetCard();

            getCardSignal.Dispatch();
            updateGameState.Dispatch(GameState.Playing);
        }

        private void OnSelect(Option option)
        {
            // Blocks further presses while this guess is resolved.
            updateGameState.Dispatch(GameState.ShowCard);
            totalCards++;
            isCorrect = false;
            switch (option)
            {
                case Option.black:
                    isCorrect = currentCard.color == Deck.Color.Black;
                    break;
                case Option.red:
                    isCorrect = currentCard.color == Deck.Color.Red;
                    break;
                case Option.equal:
                    isCorrect = lastCard.value[1] == currentCard.value[1];
                    break;
                case Option.minor:
                    // minor and major compare value[1] only, so equal values make both false.
                    isCorrect = currentCard.value[1] < lastCard.value[1];
                    break;
                case Option.major:
                    isCorrect = currentCard.value[1] > lastCard.value[1];
                    break;
                case Option.purple:
                    // Red then black is right, and red then red is wrong.
                    lastCard = currentCard;
                    currentCard = deckManager.GetCard();
                    isCorrect = currentCard.color != lastCard.color;
                    // Sends the first card and then the second; CardsMediator reveals both, so
                    // showCardSignal is skipped below.
                    getPurpleSignal.Dispatch(lastCard, currentCard);
                    break;
            }

            if (option != Option.purple)
            {
                showCardSignal.Dispatch(currentCard);
            }
            else
            {
                // A second increment, so a purple guess adds two.
                totalCards++;
            }

            CheckWinState(isCorrect);
            // The shown card becomes the reference for the next guess; after purple this is the
            // second card.
            lastCard = currentCard;
        }

        private void CheckWinState(bool isCorrect)
        {
            if (isCorrect)
            {
                // With the limit at 2, right guesses on the first and second card show messages
                // with 1 and 2. The third gives 3 > 2 and opens the skip window instead of a
                // message.
                if (totalCards> cardsForNextTurn)
                {
                    onOpenSkipWindow.Dispatch();
                }
                else
                {
                    if(totalCards == 1)
                    {
                        onGeneralMessageSignal.Dispatch(true, totalCards.ToString() + messPURPLEACUMULATEDone);
                    }
                    else
                    {
                        onGeneralMessageSignal.Dispatch(true, totalCards.ToString() + messPURPLEACUMULATED);
                    }
                }
            }
            else
            {
                if (totalCards == 1)
                {
                    // The YOUDRINK texts take the count as a format argument, while the
                    // ACCUMULATED texts get it as a prefix.
                    onGeneralMessageSignal.Dispatch(true, string.Format(messPURPLEYOUDRINKone,totalCards.ToString()));
                }
                else
                {
                    onGeneralMessageSignal.Dispatch(true, string.Format(messPURPLEYOUDRINK, totalCards.ToString()));
                }
                ResetCounters();
            }
        }

        private void OnAswerSkip(bool answer)
        {
            // Yes passes the turn at once and leaves totalCards and currentPlayer as they are.
            if (answer)
            {
                updateGameState.Dispatch(GameState.NextPlayer);
            }
            else
            {
                // No shows the count again; isCorrect is still true, so closing the message draws
                // another card.
                onGeneralMessageSignal.Dispatch(true, totalCards.ToString() + messPURPLEACUMULATED);
            }  
        }

        private void ResetCounters()
        {
            totalCards = 0;
            cardsForNextTurn = 2;
        }

        /// <summary>
        /// Waits 3 seconds, then shows the given message.
        /// </summary>
        private IEnumerator WaitForMessage(string message)
        {
            yield return new WaitForSeconds(3);
            onGeneralMessageSignal.Dispatch(true, message);
        }
    }
}
