/*
 * Registers DescLabelNode for its package URL.
 */
using FairyGUI;

namespace MantoRewardUI
{
    public class MantoRewardUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(DescLabelNode.URL, typeof(DescLabelNode));
        }
    }
}
