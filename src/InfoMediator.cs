/*
 * Shows the one-line info text sent through UpdateInfoSignal, starting from an empty label.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards
{
    public class InfoMediator : Mediator
    {
        public InfoMediator() { }

        [Inject]
        public InfoView view { get; set; }

        [Inject]
        public UpdateInfoSignal updateInfoSignal { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            updateInfoSignal.AddListener(OnUpdateLabel);
            view.label.text = string.Empty; ;
        }

        private void OnUpdateLabel(string label)
        {
            view.label.text = label;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Removing the listener stops later dispatches of the shared singleton signal from
            // writing to a removed view's label.
            updateInfoSignal.RemoveListener(OnUpdateLabel);
        }
    }
}
