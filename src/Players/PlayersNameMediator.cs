/*
 * Drives the name-editing panel. After the player count is chosen, EditPlayersSignal shows one
 * button per player, labelled with the stored names. Pressing a button switches from the select
 * panel to the edit panel for that player. Save writes the typed name through the controller and
 * switches back. The chosen index is kept in a field between the press and the save, and the next
 * button loads the Menu scene.
 */
using strange.extensions.mediation.impl;
using System.Collections.Generic;

namespace Assets.Cards.Players
{

    class PlayersNameMediator : Mediator
    {

        [Inject]
        public PlayersNameView view { get; set; }

        [Inject]
        public SelectPlayersController controller { get; set; }

        [Inject]
        public EditPlayersSignal editPlayersSignal { get; set; }

        /// <summary>
        /// Labels of the player buttons in button order, so index i is the label of player i.
        /// </summary>
        List<tk2dTextMesh> playersLabel = new List<tk2dTextMesh>();



        /// <summary>
        /// Index of the player being edited, set on a button press and read by SavePlayer_OnDown.
        /// </summary>
        int player;

        public override void OnRegister()
        {
            base.OnRegister();

            view.savePlayer.OnDown += SavePlayer_OnDown;
            view.nextButton.OnDown += NextButton_OnDown;
            editPlayersSignal.AddListener(OnEditPlayer);

            for (int i = 0; i < view.playersButtons.Length; i++)
            {
                view.playersButtons[i].OnDownUIItem += OnPlayerButtonDown;
                playersLabel.Add(view.playersButtons[i].GetComponentInChildren<tk2dTextMesh>());
                // The button's name is its index as text, which OnPlayerButtonDown parses back;
                // for example, the third button is named "2".
                view.playersButtons[i].name = i.ToString();
                // All buttons start hidden, and OnEditPlayer shows only the first TotalPlayers of
                // them.
                view.playersButtons[i].gameObject.SetActive(false);
            }

            view.savePlayer.GetComponentInChildren<tk2dTextMesh>().text = LocalizationText.GetText("lblSave");
            view.editContainer.SetActive(false);
            view.container.SetActive(false);
            
        }

        private void NextButton_OnDown()
        {
            view.container.SetActive(false);
            UnityEngine.Object.FindObjectOfType<LoadLevel>().LoadScene("Menu");
        }

        private void OnEditPlayer()
        {
            for (int i = 0; i < PlayersModel.TotalPlayers; i++)
            {
                view.playersButtons[i].gameObject.SetActive(true);
            }

            // Labels are filled from playersNameList, which SetPlayers has already loaded before
            // EditPlayersSignal is dispatched.
            controller.SetPlayersNames(playersLabel);
            view.container.SetActive(true);
            view.selectContainer.SetActive(true);

        }

        private void OnPlayerButtonDown(tk2dUIItem item)
        {

            player = int.Parse(item.name);
            EditPlayerName(player);
            view.nameInput.Text = string.Empty;

        }


        private void EditPlayerName(int player)
        {
            // The label is cleared while the name is edited, and SavePlayer_OnDown writes the new
            // text back.
            playersLabel[player].text = string.Empty;
            view.selectContainer.SetActive(false);
            view.editContainer.SetActive(true);
            view.nameInput.emptyDisplayLabel.text = LocalizationText.GetText("lblTypeHere");
        }

        private void SavePlayer_OnDown()
        {
            // Whatever the input holds, an empty string included, is saved as the name.
            controller.SavePlayer(view.nameInput.Text, player);
            playersLabel[player].text = view.nameInput.Text;
            view.editContainer.SetActive(false);
            view.selectContainer.SetActive(true);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

    }

}
