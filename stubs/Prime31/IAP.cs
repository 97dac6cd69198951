// Stand-in for Prime31's IAP (IAP Combo) store/billing: answers unpaid; only a test's StandInHoldPurchase makes it hold a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class IAP
    {
        // What the Android store reported as owned at the last product request or restore.
        public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

        // The stand-in's catalogue: price strings by product id (tests may fill it); other ids cost DefaultPrice.
        public static readonly Dictionary<string, string> StandInPrices = new Dictionary<string, string>();
        public const string DefaultPrice = "$0.99";

        private static readonly List<string> _held = new List<string>();
        private static readonly List<Action> _answers = new List<Action>();

        static IAP()
        {
            PlayerLoop.Tick += OnTick;
            PlayerLoop.Resetting += () =>
            {
                _held.Clear();
                _answers.Clear();
                StandInPrices.Clear();
                androidPurchasedItems.Clear();
            };
        }

        // Test hook: the store holds a purchase of this id; purchasing or restoring it then succeeds.
        public static void StandInHoldPurchase(string productId)
        {
            if (!_held.Contains(productId))
            {
                _held.Add(productId);
            }
        }

        public static void init(string androidPublicKey)
        {
            Console.WriteLine("IAP: init");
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
                RefreshOwned();
                if (completionHandler != null)
                {
                    completionHandler(products);
                }
            });
        }

        public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            Purchase(productId, completionHandler);
        }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            Purchase(productId, completionHandler);
        }

        // Calls the handler once for each product the store holds (none unless a test held one).
        public static void restoreCompletedTransactions(Action<string> completionHandler)
        {
            Console.WriteLine("IAP: restoreCompletedTransactions");
            Answer(() =>
            {
                RefreshOwned();
                foreach (var id in new List<string>(_held))
                {
                    if (completionHandler != null)
                    {
                        completionHandler(id);
                    }
                }
            });
        }

        private static void Purchase(string productId, Action<bool, string> completionHandler)
        {
            var paid = _held.Contains(productId);
            Console.WriteLine("IAP: purchase " + productId + " -> " + (paid ? "purchased" : "cancelled"));
            Answer(() =>
            {
                RefreshOwned();
                if (completionHandler != null)
                {
                    completionHandler(paid, paid ? productId : "cancelled");
                }
            });
        }

        private static void RefreshOwned()
        {
            androidPurchasedItems.Clear();
            foreach (var id in _held)
            {
                androidPurchasedItems.Add(new GooglePurchase { productId = id, orderId = "STANDIN." + id });
            }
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
