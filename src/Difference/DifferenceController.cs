/*
 * Referees the difference guessing game. Each selected card is read by position from the deck and
 * compared with model.answerCard. A match ends the round against the card's owner, a first miss
 * gives a higher-or-lower hint, and a second miss ends the round with a drink count equal to the
 * rank gap. Round endings set isEndGame, so closing that message moves the game to WaitForPlayer,
 * while closing any other message sends Continue.
 */
using System;
using UnityEngine;
using Assets.Cards;
using Assets.Cards.Players;

namespace Assets.Cards.Difference
{
    public class DifferenceController
    {
        /// <summary>
        /// Misses so far this round: 0 before any miss and 1 after the hint; reset whenever the
        /// round ends.
        /// </summary>
        int tryTurn;
        bool isEndGame;
        int currentPlayer;
        /// <summary>
        /// The localized texts are fetched once, when the controller is constructed.
        /// </summary>
        string lblTAPTOGUESS = LocalizationText.GetText("lblTAPTOGUESS");
        string messDIFFOWNERLOSE2 = LocalizationText.GetText("messDIFFOWNERLOSE2");
        string messDIFFOWNERLOSE1 = LocalizationText.GetText("messDIFFOWNERLOSE1");
        string messDIFFMORE = LocalizationText.GetText("messDIFFMORE");
        string messDIFFLESS = LocalizationText.GetText("messDIFFLESS");
        string messDIFFTELL = LocalizationText.GetText("messDIFFTELL");
        string messDIFFDRINK = LocalizationText.GetText("messDIFFDRINK");
        string messDIFFSHOTS = LocalizationText.GetText("messDIFFSHOTS");
        string messDIFFSHOTSone = LocalizationText.GetText("messDIFFSHOTSone");

        public DifferenceController() { }

        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public DifferenceModel model { get; set; }
        [Inject]
        public OnSelectCardSignal onSelectCardSignal { get; set; }
        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }
        [Inject]
        public UpdateInfoSignal updateInfoSignal { get; set; }
        [Inject]
        public OnEndGameSignal onEndGame { get; set; }
        
        [PostConstruct]
        public void PostContructor()
        {
            onSelectCardSignal.AddListener(OnSelectCard);
            onGeneralMessageSignal.AddListener(OnCloseMessage);
            updateGameStateSignal.AddListener(OnUpdateGame);
        }

        private void OnUpdateGame(GameState state)
        {
            if(state == GameState.WaitForCard)
            {
                updateInfoSignal.Dispatch(lblTAPTOGUESS);
            }
            else if(state == GameState.Play || state == GameState.Continue)
            {
                updateInfoSignal.Dispatch(lblTAPTOGUESS);
            }
        }

        private void OnCloseMessage(bool isOpen, string message)
        {
            // Only a close (isOpen false) matters; opening dispatches, including this class's own,
            // are ignored.
            if (!isOpen)
            {
                if (isEndGame)
                {
                    updateInfoSignal.Dispatch(string.Empty);
                    updateGameStateSignal.Dispatch(GameState.WaitForPlayer);
                    isEndGame = false;
                }
                else
                {
                    updateGameStateSignal.Dispatch(GameState.Continue);
                }
            }
        }

        private void OnSelectCard(int index)
        {
            Deck.Card card = deckManager.CheckCardIndex(index);

            if (Deck.CompareCards(model.answerCard, card))
            {
                model.isPlayerWinner = true;
                isEndGame = true;
                // Finding the card on the first guess shows messDIFFOWNERLOSE2; finding it after a
                // hint shows messDIFFOWNERLOSE1.
                if (tryTurn < 1)
                {                    
                    onGeneralMessageSignal.Dispatch(true, messDIFFOWNERLOSE2);
                }
                else if(tryTurn >= 1)
                {
                    onGeneralMessageSignal.Dispatch(true, messDIFFOWNERLOSE1);
                }
                tryTurn = 0;
                // The turn passes to the next player modulo TotalPlayers; e.g. with 2 players, 1
                // becomes 0. A TotalPlayers of zero makes this throw DivideByZeroException.
                currentPlayer = (currentPlayer + 1) % PlayersModel.TotalPlayers;
                onEndGame.Dispatch();
            }
            else
            {
                if (tryTurn < 1)
                {
                    // Hint direction: an answer of 10 against a guess of 7 gives messDIFFMORE and
                    // against 12 gives messDIFFLESS; an equal rank of another suit also gives
                    // messDIFFLESS.
                    if(model.answerCard.value[1] > card.value[1])
                    {
                        onGeneralMessageSignal.Dispatch(true, messDIFFMORE);
                    }
                    else
                    {
                        onGeneralMessageSignal.Dispatch(true, messDIFFLESS);
                    }
                    updateInfoSignal.Dispatch(messDIFFTELL);
                    tryTurn += 1;
                }
                else
                {
                    tryTurn = 0;
                    isEndGame = true;
                    model.isPlayerWinner = false;
                    string valueShots = string.Empty;
                    // A gap of exactly one uses the singular shot text; e.g. answer 10 and guess
                    // 12 give a gap of 2 and messDIFFSHOTS.
                    if (Math.Abs(model.answerCard.value[1] - card.value[1]) == 1)
                    {
                        valueShots = messDIFFSHOTSone;
                    }
                    else
                    {
                        valueShots = messDIFFSHOTS;
                    }
                    string text = "{0} {1} {2} {3}";
                    // The current player's name is read and only then does currentPlayer advance,
                    // wrapping just below; with answer 10 and guess 12 the text reads the name,
                    // messDIFFDRINK, 2 and messDIFFSHOTS.
                    string message = string.Format(text, PlayersModel.playersNameList[currentPlayer++], messDIFFDRINK, Math.Abs(model.answerCard.value[1] - card.value[1]).ToString(), valueShots);
                    onGeneralMessageSignal.Dispatch(true, message); 
                    if (currentPlayer >= PlayersModel.TotalPlayers)
                    {
                        currentPlayer = 0;
                    }
                    onEndGame.Dispatch();
                }
            }
        }
    }
}
