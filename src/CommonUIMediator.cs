/*
 * Sends the player back to the Menu scene when the back button is pressed.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards
{
    class CommonUIMediator : Mediator
    {
        public CommonUIMediator() { }

        [Inject]
        public CommonUIView view { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            view.backButton.OnDown += BackButton_OnDown;
        }

        private void BackButton_OnDown()
        {
            // FindObjectOfType returns null when no LoadLevel exists in the scene, which would
            // throw here.
            GameObject.FindObjectOfType<LoadLevel>().LoadScene("Menu");
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
