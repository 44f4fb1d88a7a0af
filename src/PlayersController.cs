/*
 * Keeps each player's cards for the pyramid game and, in the second phase, matches every revealed
 * card against them. Cards live in playersCards, keyed 0 to maxPlayer-1 and created once at
 * construction. SavePlayerCardSignal adds to the list of currentPlayer, which NextPlayerSignal
 * advances with wrap-around. ShowCardSignal switches to phase two, runs a value match and waits 2
 * seconds, then either shows a message naming the matching players or requests the next card.
 * Closing that message requests the next card while any list is non-empty, and otherwise reloads
 * the Pyramid scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Cards.Pyramid;
using Assets.Cards.Players;
using UnityEngine;
using RTSF.Utils.Strange;
using static Assets.Cards.Deck;
using UnityEngine.SceneManagement;

namespace Assets.Cards
{
    public class PlayersController
    {
        [Inject]
        public SavePlayerCardSignal saveCardSignal { get; set; }
        [Inject]
        public Pyramid.NextPlayerSignal nextPlayerSignal { get; set; }
        [Inject]
        public PlayerSelectSignal playerSelectSignal { get; set; }
        [Inject]
        public StartPlayerSignal startPlayerSignal { get; set; }
        [Inject]
        public ShowCardSignal showCardSignal { get; set; }
        [Inject]
        public NewCardSignal newCardSignal { get; set; }
        [Inject]
        public IRoutineRunner runner { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }

        /// <summary>
        /// Invoked once per matching player with the player index and the position of that player's
        /// last card of the same value; it has no null check, so a listener must be attached before
        /// any card is shown.
        /// </summary>
        public System.Action<int,int> OnCardFind;
        /// <summary>
        /// Receives the new currentPlayer after each advance; it also needs a listener before
        /// NextPlayerSignal fires.
        /// </summary>
        public System.Action<int> OnShowNextPlayer;

        /// <summary>
        /// Maps each player index to that player's cards in the order saved; the keys form the
        /// range 0..maxPlayer-1, which the loops over Count depend on.
        /// </summary>
        protected Dictionary<int, List<Card>> playersCards = new Dictionary<int,List<Card>>();
        /// <summary>
        /// -1 means no turn has started; the first NextPlayer moves it to 0, and saving a card
        /// before that fails with a missing key.
        /// </summary>
        private int currentPlayer = -1;
        private int maxPlayer;

        /// <summary>
        /// 1-based numbers of the players who matched the last shown card; rebuilt on each match
        /// and read later by PrepareMessage.
        /// </summary>
        List<int> players = new List<int>();
        List<string> messages = new List<string>();

        /// <summary>
        /// Index sent with NewCardSignal; it only grows when a message closes in phase two, and a
        /// card with no match dispatches the unchanged value.
        /// </summary>
        private int cardCount;
        /// <summary>
        /// Set by the first shown card and never cleared here; until then, closing a general
        /// message does nothing.
        /// </summary>
        private bool isPlayingPhaseTwo;

        string messPYRAMROW1 = LocalizationText.GetText("messPYRAMROW1");
        string messPYRAMROW2 = LocalizationText.GetText("messPYRAMROW2");
        string messPYRAMROW3 = LocalizationText.GetText("messPYRAMROW3");
        string messPYRAMROW4 = LocalizationText.GetText("messPYRAMROW4");
        string messPYRAMROW5 = LocalizationText.GetText("messPYRAMROW5");

        private int currentRow;

        /// <summary>
        /// Runs after injection, so the signals are already set; it also creates the player lists,
        /// so a second SetPlayers call would hit a duplicate key in Dictionary.Add.
        /// </summary>
        [PostConstruct]
        public void PostContructor()
        {
            saveCardSignal.AddListener(OnSavePlayerCard);
            nextPlayerSignal.AddListener(OnNextPlayer);
            showCardSignal.AddListener(OnShowCard);
            onGeneralMessageSignal.AddListener(OnGeneralMessage);
            SetPlayers(PlayersModel.TotalPlayers);
            // The order of this array fixes which message each row index selects.
            string[] messageArray = { messPYRAMROW1, messPYRAMROW2, messPYRAMROW3, messPYRAMROW4, messPYRAMROW5 };
            messages.AddRange(messageArray);
        }

        internal void RemovePlayersCards(DeckManager deckManager)
        {
            deckManager.RemoveCards(playersCards);
        }

        public List<Card> GetPlayerCards(int player)
        {
            // Throws KeyNotFoundException for an index outside 0..maxPlayer-1.
            return playersCards[player];
        }

        public int GetCurrentPlayer
        {
            get { return currentPlayer; }
        }

        public int GetTotalPlayers
        {
            get { return maxPlayer; }
        }

        public void StartPlayers()
        {
            playerSelectSignal.Dispatch(PlayersModel.TotalPlayers);
        }

        internal void StartPlayer()
        {
            startPlayerSignal.Dispatch(currentPlayer);
        }

        internal void SetPlayers(int players)
        {
            maxPlayer = players;
            for (int i = 0; i < players; i++)
            {
                playersCards.Add(i, new List<Card>());
            }
            playerSelectSignal.Dispatch(players);
        }

        private void OnNextPlayer()
        {
            NextPlayer();
            OnShowNextPlayer.Invoke(currentPlayer);
        }
        
        private int NextPlayer()
        {
            currentPlayer++;
            // Wraps after the last player: with 3 players the sequence is -1, 0, 1, 2, 0.
            if (currentPlayer >= maxPlayer)
            {
                currentPlayer = 0;
            }
            return currentPlayer;
        }

        private void OnGeneralMessage(bool isShow,string message)
        {
            if (!isShow)
            {
                if (isPlayingPhaseTwo)
                {
                    if (CheckForAvailablePlayers())
                    {
                        // The increment happens inside the call, so cardCount 4 dispatches 5 and
                        // stays 5.
                        newCardSignal.Dispatch(cardCount+=1);
                    }
                    else
                    {
                        // No player holds cards any more, so the Pyramid scene is loaded again.
                        SceneManager.LoadScene("Pyramid");
                    }
                }
            }
        }

        private bool CheckForAvailablePlayers()
        {
            // Returns true at the first non-empty list, and false when there are no players.
            for (int i = 0; i < playersCards.Count; i++)
            {
                if (playersCards[i].Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        
        private void OnShowCard(Card card)
        {
            isPlayingPhaseTwo = true;
            CheckCardOnPlayers(card);
        }

        private void OnSavePlayerCard(Card card)
        {
            playersCards[currentPlayer].Add(card);
        }
        
        public void CheckCardOnPlayers(Card card)
        {
            players.Clear();
            for (int i = 0; i < playersCards.Count; i++)
            {
                // Matching uses value[1] only; FindLastIndex returns the most recently saved card
                // with that value, or -1.
                int index = playersCards[i].FindLastIndex(x => x.value[1] == card.value[1]);
                if (index != -1)
                {
                    OnCardFind.Invoke(i, index);
                    // Stored 1-based; PrepareMessage subtracts one when it reads names.
                    players.Add(i + 1);
                }
            }
            // The flag is computed from this call's matches before the 2-second wait starts.
            runner.StartCoroutine(WaitForAnimations(players.Count>0));
        }

        IEnumerator WaitForAnimations(bool cardsFounded)
        {
            yield return new WaitForSeconds(2);
            if (cardsFounded)
            {
                PrepareMessage();
            }
            else
            {
                newCardSignal.Dispatch(cardCount);
            }
        }

        private void PrepareMessage()
        {
            // The row advances before its message is chosen, and only when a match occurs at a
            // boundary count.
            CheckRow(cardCount);
            if (players.Count > 0) //If card was used by some players
            {
                string result = string.Empty;

                for (int i = 0; i < players.Count; i++)
                {
                    // Players {1, 3} give the names at list index 0 and 2, each followed by ", ",
                    // and then the row message.
                    result += PlayersModel.playersNameList[players[i]-1]+", ";
                }

                
                result += messages[currentRow];

                onGeneralMessageSignal.Dispatch(true, result);
            }
            return;
        }


        /// <summary>
        /// Counts 5, 9, 12 and 14 each move on one row. When every boundary is hit, counts 0-4 use
        /// row 0, 5-8 row 1, 9-11 row 2, 12-13 row 3 and 14 on row 4.
        /// </summary>
        void CheckRow(int cardIndex)
        {
            if (cardIndex == 5)
            {
                currentRow += 1;
            }
            else if (cardIndex == 9)
            {
                currentRow += 1;
            }
            else if (cardIndex == 12)
            {
                currentRow += 1;
            }
            else if (cardIndex == 14)
            {
                currentRow += 1;
            }
            return;
        }
    }
}
