/*
 * Lets the user pick how many players there are. SelectPlayersSignal shows the count buttons. A
 * press parses the count from the button's name, stores it through the controller, hides the panel
 * and dispatches EditPlayersSignal, so the name screen opens with the names already loaded.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Players
{

    public class PlayersNumberMediator : Mediator
    {

        [Inject]
        public PlayersNumberView view { get; set; }

        [Inject]
        public SelectPlayersController playersController { get; set; }

        [Inject]
        public SelectPlayersSignal selectPlayersSignal { get; set; }

        [Inject]
        public EditPlayersSignal editPlayersSignal { get; set; }

        int[] spritePlayerIndex = new int[6] { 23, 26, 24, 32, 27, 30 };

        public override void OnRegister()
        {
            base.OnRegister();

            for (int i = 0; i < view.playersButton.Length; i++)
            {
                view.playersButton[i].OnDownUIItem += PlayerCountButton_Down;
            }

            selectPlayersSignal.AddListener(OnSelectPlayer);

        }

        private void OnSelectPlayer()
        {
            view.selectContainer.SetActive(true);
        }

        void PlayerCountButton_Down(tk2dUIItem item)
        {
            // Each count button must be named with its number; for example, a button named "4"
            // sets four players, and a non-numeric name makes int.Parse throw.
            int players = int.Parse(item.name);
          
            playersController.SetPlayers(players);

            view.selectContainer.SetActive(false);

            editPlayersSignal.Dispatch();

        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

    }

}
