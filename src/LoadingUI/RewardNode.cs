/*
 * A reward label on the loading screen, with its title text bound from child 0.
 */
using FairyGUI;

namespace LoadingUI
{
    public class RewardNode : GComponent
    {
        public GTextField title;
        public const string URL = "ui://qzw832sic0nn2";

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            title = (GTextField)GetChildAt(0);
        }
    }
}
