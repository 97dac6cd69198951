/*
 * Declares serializable records for in-app purchase data: product details with a price, currency
 * and extra info map, and per-transaction subscription state.
 */
using System;
using System.Collections.Generic;


namespace PELTARO
{
    [Serializable]
    public class IAPProductInfo
    {
        public string sku;
        public string name;
        public string description;
        public double price;
        public IAPProductType type;
        /// <summary>
        /// Kept only when the parameterless constructor is used; the full constructor overwrites it
        /// with _cCode.
        /// </summary>
        public string currencyCode = "CNY";

        public Dictionary<string, object> moreinfos = new Dictionary<string, object>();

        public IAPProductInfo(string _sku, string _name, string _des, double _price, string _cCode, IAPProductType _type, Dictionary<string, object> _minfo)
        {
            sku = _sku;
            name = _name;
            description = _des;
            price = _price;
            currencyCode = _cCode;
            type = _type;
            // Stores the caller's dictionary itself, so a null argument leaves moreinfos null
            // instead of empty.
            moreinfos = _minfo;
        }

        public IAPProductInfo()
        { }
    }

    [Serializable]
    public class IAPSubscriptionInfo
    {
        public string PayItem;
        public string TransactionID;
        public bool processed;
        public long subOriginalPurchaseDate;
        public long subPurchaseDate;
        public long subExpirationDate;
        public bool subIsTrialPeriod;
    }

}
