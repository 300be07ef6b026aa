/*
 * Registers the loading node, connect button and reward node classes, so package objects with
 * those URLs are built as them.
 */
using FairyGUI;

namespace LoadingUI
{
    public class LoadingUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(LoadingNode.URL, typeof(LoadingNode));
            UIObjectFactory.SetPackageItemExtension(ConnectButton.URL, typeof(ConnectButton));
            UIObjectFactory.SetPackageItemExtension(RewardNode.URL, typeof(RewardNode));
        }
    }
}
