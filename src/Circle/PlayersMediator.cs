/*
 * Shows whose turn it is. On each WaitForPlayer it shows the view with the next player's sprite
 * and name. The player's tap on the button moves the game to Selecting and hides the view, and End
 * hides it as well.
 */
using Assets.Cards.Players;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Circle
{
    public class PlayersMediator : Mediator
    {
        public PlayersMediator() { }

        [Inject]
        public PlayersView view { get; set; }

        [Inject]
        public OnUpdateCircleSignal updateGameStateSignal { get; set; }

        tk2dSprite playerSprite;
        int currentPlayer;

        public override void OnRegister()
        {
            base.OnRegister();
            view.playerButton.OnDown += PlayerButton_OnDown;
            updateGameStateSignal.AddListener(UpdateGame);

            playerSprite = view.playerButton.GetComponentInChildren<tk2dSprite>();
        }

        private void UpdateGame(GameState state)
        {
            if(state == GameState.WaitForPlayer)
            {
                // Checked before use and incremented after, so with two players turns go 0, 1, 0,
                // 1 and currentPlayer is never read past TotalPlayers - 1.
                if (currentPlayer >= PlayersModel.TotalPlayers)
                {
                    currentPlayer = 0;
                }
                view.gameObject.SetActive(true);
                playerSprite.SetSprite(PlayersModel.GetSpriteid(currentPlayer));
                view.NewPlayer(PlayersModel.playersNameList[currentPlayer]);
                currentPlayer += 1;
            }
            else if(state == GameState.End)
            {
                view.gameObject.SetActive(false);
            }
        }

        private void PlayerButton_OnDown()
        {
            // Selecting is the state that re-enables card taps in CircleCardsMediator.
            updateGameStateSignal.Dispatch(GameState.Selecting);
            view.gameObject.SetActive(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
