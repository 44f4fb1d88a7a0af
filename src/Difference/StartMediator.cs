/*
 * Handles the start message panel of the Difference game. A WaitingForMessage state advances
 * straight to WaitForCard, closing the panel does the same, and each new player turn clears the
 * label.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Difference
{
    public class StartMediator : Mediator
    {
        /// <summary>
        /// Looked up once, when the mediator object is created, in whichever language is active at
        /// that moment.
        /// </summary>
        string messDIFFSTART = LocalizationText.GetText("messDIFFSTART");

        [Inject]
        public StartView view { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            updateGameStateSignal.AddListener(OnStart);
            view.closeButton.OnDown += CloseButton_OnDown;
            view.label.text = string.Empty;
        }

        private void CloseButton_OnDown()
        {
            view.container.SetActive(false);
            updateGameStateSignal.Dispatch(GameState.WaitForCard);
        }

        private void OnStart(GameState state)
        {
            if (state == GameState.WaitingForMessage)
            {
                // Moves the game on to dealing the answer card without waiting for the close
                // button.
                updateGameStateSignal.Dispatch(GameState.WaitForCard);
            }
            else if (state == GameState.WaitForPlayer)
            {
                view.label.text = string.Empty;
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            updateGameStateSignal.RemoveListener(OnStart);
        }
    }
}
