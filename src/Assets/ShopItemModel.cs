/*
 * A serializable record for one shop entry; shopProduct is internal, so Unity's serializer neither
 * saves it nor shows it.
 */
using System;

namespace Assets
{
    [Serializable]
    public class ShopItemModel
    {
        public string name;
        [UnityEngine.HideInInspector]
        public bool isPurchased;
        public string playStoreId;
        public string appleStoreId;
        public string gameToLoad;
        public string price;
        internal ShopProductNames shopProduct;
    }
}
