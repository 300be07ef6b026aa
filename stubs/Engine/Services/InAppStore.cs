// Stand-in for the app store's in-app purchase SDK: no store is reached and nothing is ever paid
// for; every purchase answers unpaid.
using System;
using System.Collections.Generic;

namespace Purchasing
{
    public interface IStore
    {
        void Purchase(string productId, Action<bool> onResult);
    }

    public class InAppStore : IStore
    {
        /// <summary>The store the game buys through.</summary>
        public static IStore Current = new InAppStore();

        public static List<string> Products { get; } = new List<string>();

        public static void Initialize(IEnumerable<string> productIds)
        {
            Products.Clear();
            Products.AddRange(productIds);
        }

        public void Purchase(string productId, Action<bool> onResult)
        {
            onResult(false);
        }
    }
}
