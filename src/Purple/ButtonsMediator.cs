/*
 * Wires the Purple game's answer buttons to SelectButtonSignal and shows or hides them by game
 * state. All buttons start hidden. A Starting state reveals the first two, and the rest only after
 * the first accepted press; since that flag is never reset, every later Starting shows all of
 * them. NextPlayer hides every button but the first two, and presses count only while the last
 * state received was Playing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Cards.Purple
{
    public class ButtonsMediator:strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public ButtonsView view { get; set; }

        [Inject]
        public SelectButtonSignal selectButtonSignal { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameState { get; set; }

        private bool isPlaying;
        private bool isFirstPress = true;

        public override void OnRegister()
        {
            base.OnRegister();
            for (int i = 0; i < view.buttons.Length; i++)
            {
                // One handler serves every button and tells them apart by GameObject name.
                view.buttons[i].OnDownUIItem += ButtonsMediator_OnDownUIItem;
                view.buttons[i].gameObject.SetActive(false);
            }
            updateGameState.AddListener(OnUpdateGame);
        }

        private void OnUpdateGame(GameState state)
        {
            // Any state other than Playing disables presses.
            isPlaying = false;
            if (state == GameState.Playing)
            {
                isPlaying = true;
            }
            else if(state == GameState.Starting)
            {
                view.buttons[0].gameObject.SetActive(true);
                view.buttons[1].gameObject.SetActive(true);
                if (!isFirstPress)
                {
                    view.ShowAllButtons();
                }
            }
            else if (state == GameState.NextPlayer)
            {
                view.HideButtons();
            }
        }

        private void ButtonsMediator_OnDownUIItem(tk2dUIItem item)
        {
            if (isPlaying)
            {
                // The GameObject name must be an integer that casts to the intended Option; a
                // non-numeric name makes int.Parse throw.
                int id =  int.Parse(item.name);
                selectButtonSignal.Dispatch((Option)id);

                if (isFirstPress)
                {
                    isFirstPress = false;
                    view.ShowAllButtons();
                }
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
