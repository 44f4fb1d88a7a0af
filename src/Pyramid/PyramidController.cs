/*
 * Drives turns and phases. Player selection stores the count and asks for the next player. Each
 * started player triggers a start-game signal whose GameType is the current round, and the round
 * rises when play wraps from the last player back to player 0. Each mini-game result becomes a
 * localized message, and closing it moves to the next player or, after the last player of round 3,
 * to phase two. The end-game signal sets a flag, after which any message event loads the Menu
 * scene.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine.SceneManagement;

namespace Assets.Cards.Pyramid
{
    public class PyramidController
    {
        [Inject]
        public PlayerSelectSignal playerSelectSignal { get; set; }
        [Inject]
        public StartPlayerSignal startPlayerSignal { get; set; }
        [Inject]
        public StartGameSignal startGameSignal { get; set; }
        [Inject]
        public NextPlayerSignal nextPlayerSignal { get; set; }
        [Inject]
        public EndGamePhaseOneSignal endGamePhaseOneSignal { get; set; }
        [Inject]
        public StartPhaseTwoSignal startPhaseTwoSignal { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }
        [Inject]
        public OnEndGameSignal onEndGameSignal { get; set; }


        /// <summary>
        /// Player count from the selection. The last player index is playersInGame - 1.
        /// </summary>
        private int playersInGame;
        /// <summary>
        /// Round index, starting at 0, that is cast to GameType to choose the mini-game.
        /// </summary>
        private int round ;
        /// <summary>
        /// Starts at -1, before any player index has been used.
        /// </summary>
        private int currentPlayer = -1;
        private bool isPhaseOne = true;
        private bool isPhaseTwoEnd;

        /// <summary>
        /// The message texts are looked up once, when the controller is built.
        /// </summary>
        private string messPYRAMENGAME = LocalizationText.GetText("messPYRAMENGAME");
        private string messPYRAMWIN1 = LocalizationText.GetText("messPYRAMWIN1");
        private string messPYRAMLOSE1 = LocalizationText.GetText("messPYRAMLOSE1");
        private string messPYRAMWIN1one = LocalizationText.GetText("messPYRAMWIN1one");
        private string messPYRAMLOSE1one = LocalizationText.GetText("messPYRAMLOSE1one");


        [PostConstruct]
        public void PostConstructor()
        {
            playerSelectSignal.AddListener(OnPlayerSelect);
            startPlayerSignal.AddListener(OnStartPlayer);
            onGeneralMessageSignal.AddListener(OnGeneralMessage);
            endGamePhaseOneSignal.AddListener(OnEndGamePhaseOne);
            onEndGameSignal.AddListener(OnEndGame);
        }

        private void OnPlayerSelect(int players)
        {
            playersInGame = players;
            nextPlayerSignal.Dispatch();
        }

        private void OnStartPlayer(int player)
        {
            // Example with 3 players: when player 2 has played and player 0 starts, round goes
            // from 0 to 1.
            if (currentPlayer == playersInGame - 1 && player == 0 ) 
                round++;

            currentPlayer = player;

            // The same round value picks the game for every player until play wraps again.
            startGameSignal.Dispatch((GameType)round);
        }

        private void OnEndGamePhaseOne(bool isWinner)
        {
           string messege = string.Empty;
           string templateMess = string.Empty;
            if (isWinner)
            {
                // round+1 is the number shown. When it is 1, a separate key is used; the lose
                // branch does the same.
                if ( (round+1) == 1)
                {
                    templateMess = messPYRAMWIN1one;
                }
                else
                {
                    templateMess = messPYRAMWIN1;
                }
                // The template receives round+1 as its placeholder 0.
                messege = string.Format(templateMess, (round+1));
            }
            else
            {
                if ((round + 1) == 1)
                {
                    templateMess = messPYRAMLOSE1one;
                }
                else
                {
                    templateMess = messPYRAMLOSE1;
                }
                messege = string.Format(templateMess, (round+1));
            }
                
            // Opens the message with true. The mini-game mediators and this controller act when
            // the signal arrives again with false.
            onGeneralMessageSignal.Dispatch(true,messege);
        }

        private void OnGeneralMessage(bool isOpen, string message)
        {
            
            // Once the end-game flag is set, any message event loads the menu, whether it opens or
            // closes a message.
            if (isPhaseTwoEnd)
            {
                PhaseTwoEnd();
            }
            else if (!isOpen && isPhaseOne)
            {
                EndPhase();
            }
        }

        private void EndPhase()
        {
            // Example with 2 players: player 1 finishing round 3 starts phase two. Any other turn
            // requests the next player.
            if (currentPlayer == playersInGame - 1 && round == 3)
            {
                isPhaseOne = false;
                startPhaseTwoSignal.Dispatch();
            }
            else
            {
                nextPlayerSignal.Dispatch();
            }
        }

        private void OnEndGame()
        {
            // Set before the dispatch, so the message handler takes the menu branch.
            isPhaseTwoEnd = true;
            onGeneralMessageSignal.Dispatch(true,messPYRAMENGAME);
        }

        private void PhaseTwoEnd()
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
