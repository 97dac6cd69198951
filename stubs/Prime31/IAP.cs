// Stand-in for Prime31's IAP (IAP Combo) store: gives the products' prices and owns nothing (purchases go through PELTARO).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class IAP
    {
        // What the Android store reported as owned at the last product request: nothing, the store holds no purchase.
        public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

        // The stand-in's catalogue: price strings by product id (tests may fill it); other ids cost DefaultPrice.
        public static readonly Dictionary<string, string> StandInPrices = new Dictionary<string, string>();
        public const string DefaultPrice = "$0.99";

        private static readonly List<Action> _answers = new List<Action>();

        static IAP()
        {
            PlayerLoop.Tick += OnTick;
            PlayerLoop.Resetting += () =>
            {
                _answers.Clear();
                StandInPrices.Clear();
                androidPurchasedItems.Clear();
            };
        }

        public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
        {
            var ids = androidSkus ?? new string[0];
            Console.WriteLine("IAP: requestProductData " + string.Join(",", ids));
            var products = new List<IAPProduct>();
            foreach (var id in ids)
            {
                string price;
                if (!StandInPrices.TryGetValue(id, out price))
                {
                    price = DefaultPrice;
                }
                products.Add(new IAPProduct { productId = id, title = id, description = id, price = price, currencySymbol = "$", currencyCode = "USD" });
            }
            Answer(() =>
            {
                androidPurchasedItems.Clear();
                if (completionHandler != null)
                {
                    completionHandler(products);
                }
            });
        }

        // The store answers in the next frame, on the main thread.
        private static void Answer(Action answer)
        {
            _answers.Add(answer);
        }

        private static void OnTick()
        {
            if (_answers.Count == 0)
            {
                return;
            }
            var ready = new List<Action>(_answers);
            _answers.Clear();
            foreach (var answer in ready)
            {
                try
                {
                    answer();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
