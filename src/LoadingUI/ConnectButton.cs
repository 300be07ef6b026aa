/*
 * A loading-screen button with a reward node as its first child, which it binds on construction.
 */
using FairyGUI;

namespace LoadingUI
{
    public class ConnectButton : GButton
    {
        public RewardNode rewardNode;
        public const string URL = "ui://qzw832sic0nn1";

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            rewardNode = (RewardNode)GetChildAt(0);
        }
    }
}
