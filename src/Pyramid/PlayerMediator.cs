/*
 * Shows a prompt for the next player. When the players controller raises OnShowNextPlayer, it
 * opens the container and sets the button sprite and label for that player index. Pressing the
 * button hides the container and tells the controller to start the player.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Assets.Cards;
using Assets.Cards.Players;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Pyramid
{
    public class PlayerMediator : Mediator
    {
        [Inject]
        public PlayerView view { get; set; }
        [Inject]
        public PlayersController playersController { get; set; }

        private tk2dSprite nextPlayerButtonSprite;

        /// <summary>
        /// Sprite ids by player index, so player 0 uses sprite 23. The array has six entries,
        /// covering indexes 0 to 5.
        /// </summary>
        private int[] spritePlayerIndex = new int[] { 23, 26, 24, 32, 27, 30 };

        public override void OnRegister()
        {
            base.OnRegister();
            view.nextPlayerButton.OnDown += NextPlayerButton_OnDown;
            // The button's child sprite is looked up once here and reused for every prompt.
            nextPlayerButtonSprite = view.nextPlayerButton.GetComponentInChildren<tk2dSprite>();
            view.nextPlayerContainer.SetActive(false);

            playersController.OnShowNextPlayer += OnShowNextPlayer;
        }

        private void OnShowNextPlayer(int player)
        {
            view.nextPlayerContainer.SetActive(true);
            nextPlayerButtonSprite.SetSprite(spritePlayerIndex[player]);
            view.playerLabel.text = PlayersModel.playersNameList[player];
        }

        private void NextPlayerButton_OnDown()
        {
            view.nextPlayerContainer.SetActive(false);
            playersController.StartPlayer();
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
