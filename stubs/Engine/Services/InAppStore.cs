// Stand-in for the app store's in-app purchase SDK: no store is reached and nothing is ever paid
// for; it keeps the product ids it was given.
using System.Collections.Generic;

namespace Purchasing
{
    public class InAppStore
    {
        public static List<string> Products { get; } = new List<string>();

        public static void Initialize(IEnumerable<string> productIds)
        {
            Products.Clear();
            Products.AddRange(productIds);
        }
    }
}
