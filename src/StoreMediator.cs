/*
 * Handles the store screen's two buttons: back loads the Home scene through SceneManager, and the
 * store button's handler does nothing.
 */
using strange.extensions.mediation.impl;
using UnityEngine.SceneManagement;

namespace Assets.Cards
{
    public class StoreMediator : Mediator
    {

        [Inject]
        public StoreView view { get; set; }


        public override void OnRegister()
        {
            base.OnRegister();

            view.backButton.OnDown += BackButton_OnDown;
            view.storeButton.OnDown += StoreButton_OnDown;
            
        }

        private void StoreButton_OnDown()
        {
        }

        private void BackButton_OnDown()
        {
            // The scene is loaded by name, so a scene named Home must be in the build settings.
            SceneManager.LoadScene("Home");
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }


    }
}
