/*
 * Wraps the in-app purchase manager so the store can start it, read back the non-consumable
 * products as ShopItemModel entries and buy products. Init either asks the manager to initialise
 * or, when it is already initialised, reports the stored result at once. InitializeResult rebuilds
 * the item list and reports through OnInitialize, and ProductBought reports through
 * OnPurchaseDone. Both actions are invoked without a null check, so listeners must be attached
 * before Init or BuyProduct is called. GetShopGames and IsGamePurchased read the list that
 * InitializeResult builds.
 */
using GleyEasyIAP;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets
{
    public class StoreController : MonoBehaviour
    {

        /// <summary>
        /// Raised with the init outcome, either from InitializeResult or directly from Init when
        /// the manager is already initialised.
        /// </summary>
        public Action<bool> OnInitialize;
        /// <summary>
        /// Raised with true only when the purchase callback reports Success.
        /// </summary>
        public Action<bool> OnPurchaseDone;

        /// <summary>
        /// Built only by InitializeResult and holding non-consumable products only; it is null
        /// until the first initialisation callback has run.
        /// </summary>
        private List<ShopItemModel> shopItemModels;

        private bool initializationInProgress;
        /// <summary>
        /// Result of the last initialisation, reused by Init when the manager is already
        /// initialised so that a later caller still gets an answer.
        /// </summary>
        private bool isInitiOk;

        public void Init()
        {
            // Only an uninitialised manager is asked to initialise; otherwise the cached isInitiOk
            // is reported at once and shopItemModels is not rebuilt.
            if (!IAPManager.Instance.IsInitialized())
            {
                IAPManager.Instance.InitializeIAPManager(InitializeResult);
            }
            else
            {
                OnInitialize(isInitiOk);
            }
        }

        public ShopItemModel[] GetShopGames()
        {
            return shopItemModels.ToArray();
        }

        private void InitializeResult(IAPOperationStatus status, string message, List<StoreProduct> shopProducts)
        {
            // A new list is made on each callback, so items never pile up across calls; on failure
            // it stays empty.
            shopItemModels = new List<ShopItemModel>();
            if (status == IAPOperationStatus.Success)
            {
             
                Debug.Log(shopProducts.Count);
                for (int i = 0; i < shopProducts.Count; i++)
                {
                  
                    if (shopProducts[i].productName == "UnlockLevel1" && shopProducts[i].active)
                    {
                    }
                    if (shopProducts[i].productName == "UnlockLevel2" && shopProducts[i].active)
                    {
                    }
                    if (shopProducts[i].productName == "Subscription" && shopProducts[i].active)
                    {
                    }

                    // Only NonConsumable products become shop items, and consumables and
                    // subscriptions are skipped. For example, two non-consumables and one
                    // subscription yield two items.
                    switch (shopProducts[i].productType)
                    {
                        case ProductType.Consumable:
                            break;
                        case ProductType.NonConsumable:
                            ShopItemModel itemModel = new ShopItemModel();
                            itemModel.name = shopProducts[i].productName;
                            // shopProduct holds the enum value matched from the name, which is the
                            // field IsGamePurchased searches on.
                            itemModel.shopProduct = IAPManager.Instance.ConvertNameToShopProduct(shopProducts[i].productName);
                            // The product's active flag is used as the owned flag, so a product
                            // that is already bought shows as purchased.
                            itemModel.isPurchased = shopProducts[i].active;
                            itemModel.price = shopProducts[i].localizedPriceString;
                            shopItemModels.Add(itemModel);
                            break;
                        case ProductType.Subscription:
                            break;
                    }
                    isInitiOk = true;
                }
            }
            else
            {
                isInitiOk = false;
            }

            // Diagnostics go to the log and to the on-screen writer only when the manager's debug
            // flag is set.
            if (IAPManager.Instance.debug)
            {
                Debug.Log("Init status: " + status + " message " + message);
                ScreenWriter.Write("Init status: " + status + " message " + message);
            }

            OnInitialize(isInitiOk);
        }

        /// <summary>
        /// Returns isPurchased of the first item whose shopProduct equals game, so game must be one
        /// of the non-consumables loaded by InitializeResult.
        /// </summary>
        public bool IsGamePurchased(ShopProductNames game)
        {
            return shopItemModels.Find(x => x.shopProduct == game).isPurchased;
        }

        public void BuyProduct(string productName)
        {
            // The name is converted to the manager's product enum before buying, and ProductBought
            // receives the result.
            IAPManager.Instance.BuyProduct(IAPManager.Instance.ConvertNameToShopProduct(productName), ProductBought);
        }

        private void ProductBought(IAPOperationStatus status, string message, StoreProduct product)
        {
            if (status == IAPOperationStatus.Success)
            {
            if (IAPManager.Instance.debug)
            {
                Debug.Log("Buy product completed: " + product.localizedTitle + " receive value: " + product.value);
                ScreenWriter.Write("Buy product completed: " + product.localizedTitle + " receive value: " + product.value);
            }
        }
        else
        {
            if (IAPManager.Instance.debug)
            {
                Debug.Log("Buy product failed: " + message);
                ScreenWriter.Write("Buy product failed: " + message);
            }
        }
            // Runs after the logging in both branches, so listeners hear about each purchase
            // result, whether it succeeded or failed.
            OnPurchaseDone(status == IAPOperationStatus.Success);



    }
    }

}
