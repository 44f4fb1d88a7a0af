/*
 * Connects the store's game panels to the purchase controller found in the scene. On registration
 * it subscribes to the controller's init and purchase actions and then calls Init. When init
 * answers, each panel gets a price and either a live buy button or a hidden one. A press remembers
 * the button and buys the product that button is named after, and a successful purchase shows a
 * message and hides that button.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Cards
{
    public class GamesContainerMediator : Mediator
    {

        [Inject]
        public GamesContainerView view { get; set; }


        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }


        private StoreController storeController;

        public override void OnRegister()
        {
            base.OnRegister();

            // The controller is looked up in the scene rather than injected, so a StoreController
            // component must exist when this mediator registers.
            storeController = FindObjectOfType<StoreController>();

            // Handlers are attached before Init because Init may call OnInitialize right away when
            // the manager is already initialised.
            storeController.OnInitialize += OnStoreInitialize;
            storeController.OnPurchaseDone += OnPurchaseDone;
            storeController.Init();
           
           


        }

        private void OnStoreInitialize(bool isOK)
        {

            ShopItemModel[] games = storeController.GetShopGames();

            ButtonRegister(games);

        }

        private void ButtonRegister(ShopItemModel[] games)
        {
            // Panels are matched to items by position, so view.games needs at least as many
            // entries as there are loaded products.
            for (int i = 0; i < games.Length; i++)
            {
                view.games[i].valueText.text = games[i].price;
                Debug.Log(games[i].name);
                if (!games[i].isPurchased)
                {
                    // The button takes the product name so that the press handler can pass
                    // item.name straight to BuyProduct.
                    view.games[i].buyButton.name = games[i].name;
                    view.games[i].buyButton.OnDownUIItem += BuyButton_OnDownUIItem;
                }
                else
                {
                    view.games[i].buyButton.gameObject.SetActive(false);
                }
            }
        }



        /// <summary>
        /// Remembers the last buy button that was pressed, so it can be hidden once the purchase
        /// succeeds; the button is named after its product.
        /// </summary>
        GameObject currentBuyButton;

        private void BuyButton_OnDownUIItem(tk2dUIItem item)
        {
            currentBuyButton = item.gameObject;
            storeController.BuyProduct(item.name);
        }

        private void OnPurchaseDone(bool isSuccess)
        {


            // Only a success hides the last pressed button; a failure just logs and leaves the
            // button visible for another try.
            if (isSuccess)
            {
                onGeneralMessageSignal.Dispatch(true, "Done!");
                currentBuyButton.gameObject.SetActive(false);
            }
            else {
                Debug.Log("Error on purchase");

            }
        }


        public override void OnRemove()
        {
            base.OnRemove();

            // Removes the same handlers added in OnRegister, so the controller keeps no reference
            // to this mediator once it is removed.
            storeController.OnInitialize -= OnStoreInitialize;
            storeController.OnPurchaseDone -= OnPurchaseDone;
        }



    }

}
