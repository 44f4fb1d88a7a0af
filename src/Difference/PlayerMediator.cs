/*
 * Shows the turn prompt each time the state returns to WaitForPlayer, cycling in order through the
 * players in PlayersModel. Tapping the prompt ends it.
 */
using Assets.Cards.Players;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class PlayerMediator : Mediator
    {
        [Inject]
        public PlayerView view { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        private tk2dSprite playerSprite;
        /// <summary>
        /// Index of the player to show at the next WaitForPlayer, not of the player already shown.
        /// </summary>
        private int currentPlayer;

        public override void OnRegister()
        {
            base.OnRegister();
            view.playerButton.OnDown += PlayerButton_OnDown;
            updateGameStateSignal.AddListener(UpdateGame);
            // Cached once, from the button or its children, for the sprite swap on each turn.
            playerSprite = view.playerButton.GetComponentInChildren<tk2dSprite>();
        }

        private void UpdateGame(GameState state)
        {
            if (state == GameState.WaitForPlayer)
            {
                // Wrapping before use keeps the index in range. With two players, turns show 0 and
                // then 1; the third turn sees 2, resets to 0 and shows player 0 again.
                if (currentPlayer >= PlayersModel.TotalPlayers)
                {
                    currentPlayer = 0;
                }

                playerSprite.SetSprite(PlayersModel.GetSpriteid(currentPlayer));
                view.NewPlayer(PlayersModel.playersNameList[currentPlayer]);
                view.gameObject.SetActive(true);
                currentPlayer++;
            }
        }

        /// <summary>
        /// Hides the prompt after sending WaitingForMessage, which covers the choice cards and deals
        /// the hidden one, so the tap cannot start a second turn.
        /// </summary>
        private void PlayerButton_OnDown()
        {
            updateGameStateSignal.Dispatch(GameState.WaitingForMessage);
            view.gameObject.SetActive(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            updateGameStateSignal.RemoveListener(UpdateGame);
        }
    }
}
