/*
 * Pops up the message window for every OnGeneralMessageSignal. On the close button it dispatches a
 * close message and hides the window.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    public class MessageWindowMediator : Mediator
    {
        public MessageWindowMediator() { }

        [Inject]
        public MessageWindowView view { get; set; }

        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            onGeneralMessageSignal.AddListener(OnGeneralMessage);
            view.CloseButton.OnDown += CloseButton_OnDown;
            view.container.SetActive(false);
        }

        private void CloseButton_OnDown()
        {
            // This mediator's own listener also hears this dispatch, since it ignores isOpen, and
            // reopens the window with empty text, so hiding must come after the dispatch.
            onGeneralMessageSignal.Dispatch(false, string.Empty);
            view.container.SetActive(false);
        }

        void OnGeneralMessage(bool isOpen, string message)
        {
            Debug.Log("message");
            view.label.text = message;
            view.container.SetActive(true);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
