// Stand-in for the in-app purchase plug-in (GleyEasyIAP), a billing service that cannot be had
// here. It initializes with every product of ShopProductNames as a non-consumable, not bought,
// and answers every purchase unpaid; only a test's own call to SetTestPurchaseResult can make a
// purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in's generated list of the game's products.
/// </summary>
public enum ShopProductNames
{
    pyramid,
    purple,
    chochole,
    circle,
    escobar,
    allgames
}

namespace GleyEasyIAP
{
    public enum IAPOperationStatus { Success, Fail }

    public enum ProductType { Consumable, NonConsumable, Subscription }

    public class StoreProduct
    {
        public string productName;
        public ProductType productType;
        public string localizedPriceString;
        public string localizedTitle;
        public int value;
        public bool active;
    }

    public class IAPManager : MonoBehaviour
    {
        static IAPManager instance;

        public bool debug;
        List<StoreProduct> products;
        bool purchaseSucceeds;

        /// <summary>
        /// The one manager, made on first use and kept across scenes.
        /// </summary>
        public static IAPManager Instance
        {
            get
            {
                if (!instance)
                {
                    GameObject gameObject = new GameObject("IAPManager");
                    DontDestroyOnLoad(gameObject);
                    instance = gameObject.AddComponent<IAPManager>();
                }
                return instance;
            }
        }

        public bool IsInitialized()
        {
            return products != null;
        }

        public void InitializeIAPManager(Action<IAPOperationStatus, string, List<StoreProduct>> completeMethod)
        {
            products = new List<StoreProduct>();
            foreach (ShopProductNames name in Enum.GetValues(typeof(ShopProductNames)))
            {
                products.Add(new StoreProduct
                {
                    productName = name.ToString(),
                    productType = ProductType.NonConsumable,
                    localizedPriceString = name == ShopProductNames.allgames ? "2.99" : "0.99",
                    localizedTitle = name.ToString()
                });
            }
            completeMethod(IAPOperationStatus.Success, "Initialized", products);
        }

        public ShopProductNames ConvertNameToShopProduct(string name)
        {
            return (ShopProductNames)Enum.Parse(typeof(ShopProductNames), name);
        }

        public void BuyProduct(ShopProductNames productName, Action<IAPOperationStatus, string, StoreProduct> completeMethod)
        {
            StoreProduct product = products.Find(x => x.productName == productName.ToString());
            if (purchaseSucceeds)
            {
                product.active = true;
                completeMethod(IAPOperationStatus.Success, "Purchased", product);
            }
            else
            {
                completeMethod(IAPOperationStatus.Fail, "No payment was made", product);
            }
        }

        /// <summary>
        /// For tests alone: whether the purchases that follow are paid.
        /// </summary>
        public void SetTestPurchaseResult(bool success)
        {
            purchaseSucceeds = success;
        }
    }

    public static class ScreenWriter
    {
        public static void Write(object message)
        {
            Debug.Log(message);
        }
    }
}
