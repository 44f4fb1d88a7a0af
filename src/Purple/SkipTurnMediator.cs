/*
 * Runs the yes/no window that PurpleController opens during a run of right guesses. The window
 * starts hidden with localized texts and opens on OnOpenSkipWindowSignal. Either button hides it
 * and sends its answer through OnAnswerSkipWindowSignal.
 */
using UnityEngine;

namespace Assets.Cards.Purple
{
    class SkipTurnMediator:strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public SkipTurnView view { get; set; }

        [Inject]
        public OnOpenSkipWindowSignal onOpenSkipWindow { get; set; }

        [Inject]
        public OnAnswerSkipWindowSignal onAnswerSkipWindow { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            onOpenSkipWindow.AddListener(OnOpenWindow);
            view.yesButton.OnDown += YesButton_OnDown;
            view.noButton.OnDown += NoButton_OnDown;

            tk2dTextMesh yesLabel = view.yesButton.GetComponentInChildren<tk2dTextMesh>();
            tk2dTextMesh noLabel = view.noButton.GetComponentInChildren<tk2dTextMesh>();

            // The texts are set once, at registration.
            view.message.text = LocalizationText.GetText("TryAgainLabel");
            yesLabel.text = LocalizationText.GetText("TryAgainYes");
            noLabel.text = LocalizationText.GetText("TryAgainNo");

            view.gameObject.SetActive(false);
        }

        private void OnOpenWindow()
        {
            view.gameObject.SetActive(true);
        }

        private void NoButton_OnDown()
        {
            // The window is hidden before the answer goes out, so a listener that reopens it in
            // response is not undone.
            view.gameObject.SetActive(false);
            onAnswerSkipWindow.Dispatch(false);
        }

        private void YesButton_OnDown()
        {
            view.gameObject.SetActive(false);
            onAnswerSkipWindow.Dispatch(true);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
