/*
 * The game selection menu. Buttons are wired only once the StoreController reports initialization,
 * and the purchase checks run at that point. A game that was not bought, alone or through the
 * all-games product, is grayed and made untappable once it has been played. The list is paged four
 * buttons at a time by the next button, and a tap marks the game as played and loads its scene.
 */
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Assets.Cards.Menu
{
    internal class SelectGameMediator : Mediator
    {
        [Inject]
        public SelectGameView view { get; set; }

        [Inject]
        public OneTimeController oneTimeController { get; set; }

        private StoreController storeController;

        /// <summary>
        /// Positions 0–4 match products; position 5, Difference, has none and is not marked as
        /// played.
        /// </summary>
        private ShopProductNames[] shopString = new ShopProductNames[]
        { ShopProductNames.pyramid, ShopProductNames.purple, ShopProductNames.chochole, ShopProductNames.circle, ShopProductNames.escobar };
        private string[] scenes = new string[]
        { "Pyramid", "Purple", "Chochole", "Circle", "Escobar", "Difference" };

        private List<tk2dSprite> buttonSprite = new List<tk2dSprite>();
        /// <summary>
        /// The page to show on the next press; page 0 is the one that registration leaves visible.
        /// </summary>
        private int currentPage = 1;
        private int itemsPerPage = 4;

        public override void OnRegister()
        {
            base.OnRegister();

            storeController = FindObjectOfType<StoreController>();
            storeController.OnInitialize += OnStoreInitialize;
            storeController.Init();
        }

        private void OnStoreInitialize(bool isOK)
        {
            for (int i = 0; i < view.gameButton.Length; i++)
            {
                view.gameButton[i].OnDownUIItem += SelectGameMediator_OnDownUIItem;

                tk2dSprite sprite = view.gameButton[i].GetComponentInChildren<tk2dSprite>();
                buttonSprite.Add(sprite);

                //if prod is one time shop but one time store not purchaed and has plyed ones and this is not the lastone
                if (i != view.gameButton.Length - 1 && !storeController.IsGamePurchased(ShopProductNames.allgames) && !storeController.IsGamePurchased(shopString[i]))
                {
                    // Only a game played at least once gets locked, so an unbought game stays open
                    // for one try.
                    if (oneTimeController.IsPlayed(shopString[i].ToString()))
                    {
                        sprite.color = Color.gray;
                        view.gameButton[i].GetComponent<Collider>().enabled = false;
                    }
                }

                // Buttons past the first four start hidden at zero scale, ready for ShowButton to
                // grow them.
                if (i >= itemsPerPage)
                {
                    HideButton(sprite, view.gameButton[i].gameObject);
                }
            }
            view.nextButton.OnDown += NextButton_OnDown;
        }

        private void NextButton_OnDown()
        {
            // Stops grow tweens still running from an earlier press, using the id that ShowButton
            // sets.
            DOTween.Kill(this, false);

            //Hide all
            for (int i = 0; i < buttonSprite.Count; i++)
            {
                if (view.gameButton[i].gameObject.activeSelf)
                {
                    HideButton(buttonSprite[i], view.gameButton[i].gameObject);
                }

            }

            //show which we want
            int index = currentPage * itemsPerPage;

            for (int i = index; i < index + itemsPerPage; i++)
            {
                if (i < buttonSprite.Count)
                {
                    ShowButton(buttonSprite[i], view.gameButton[i].gameObject, i * 0.02f);
                }
            }

            if (index + itemsPerPage >= buttonSprite.Count)
            {
                currentPage = 0;
            }
            else
            {
                currentPage++;
            }


        }

        void HideButton(tk2dSprite sprite, GameObject button)
        {
            // Zero scale lets the next ShowButton grow the button from nothing over one second.
            sprite.scale = Vector3.zero;
            button.SetActive(false);
        }
        void ShowButton(tk2dSprite sprite, GameObject button, float delay)
        {
            button.SetActive(true);
            DOTween.To(() => sprite.scale, x => sprite.scale = x, Vector3.one, 1).SetDelay(delay).SetId(this);
        }

        public void SelectGameMediator_OnDownUIItem(tk2dUIItem item)
        {
            // Button names must be their position numbers, matching the scenes and shopString
            // arrays. For example, button 2 marks chochole as played and loads Chochole.
            int index = int.Parse(item.name);

            if (index < shopString.Length)
            {
                oneTimeController.GamePlayed(shopString[index].ToString());
            }

            FindObjectOfType<LoadLevel>().LoadScene(scenes[index]);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            storeController.OnInitialize -= OnStoreInitialize;
        }
    }
}
