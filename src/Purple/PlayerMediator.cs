/*
 * Shows the Purple game's next-player panel with that player's sprite and name, and starts the
 * turn when its button is pressed. It keeps its own turn counter, which moves on every NextPlayer
 * state and wraps at PlayersModel.TotalPlayers.
 */
using Assets.Cards.Players;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Purple
{
    class PlayerMediator : Mediator
    {
        [Inject]
        public PlayersView view { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        private tk2dSprite playerSprite;
        private int currentPlayer;

        public override void OnRegister()
        {
            base.OnRegister();
            view.playerButton.OnDown += PlayerButton_OnDown;
            updateGameStateSignal.AddListener(UpdateGame);
            playerSprite = view.playerButton.GetComponentInChildren<tk2dSprite>();
        }

        private void UpdateGame(GameState state)
        {
            if (state == GameState.NextPlayer)
            {
                // The counter wraps before use and is incremented after showing, so with two
                // players the panel shows 0, 1, 0 and so on.
                if(currentPlayer >= PlayersModel.TotalPlayers)
                {
                    currentPlayer = 0;
                }
                playerSprite.SetSprite(PlayersModel.GetSpriteid(currentPlayer));
                view.NewPlayer(PlayersModel.playersNameList[currentPlayer]);
                view.gameObject.SetActive(true);
                currentPlayer++;
            }
        }

        private void PlayerButton_OnDown()
        {
            // Starting makes PurpleController draw a card and makes ButtonsMediator reveal
            // buttons.
            updateGameStateSignal.Dispatch(GameState.Starting);
            view.gameObject.SetActive(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
