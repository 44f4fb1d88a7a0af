/*
 * Returns from the game menu to the Home scene when the back button is clicked, using the
 * LoadLevel object kept alive across scenes.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Menu
{
    internal class MenuMediator : Mediator
    {
        [Inject]
        public MenuView view { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            view.backButton.OnClick += BackButton_OnDown;
        }

        private void BackButton_OnDown()
        {
            FindObjectOfType<LoadLevel>().LoadScene("Home");
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
