/*
 * Shows a description in a rich text field inside a scrolling component, resetting the scroll to
 * the top and allowing touch scrolling only when the text is taller than the view.
 */
using FairyGUI;
using UnityEngine;

namespace MantoRewardUI
{
    public class DescLabelNode : GComponent
    {
        public GRichTextField descLabel;
        public const string URL = "ui://m035lfwasgs17";

        public static DescLabelNode CreateInstance()
        {
            return (DescLabelNode)UIPackage.CreateObject("MantoRewardUI", "DescLabelNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            descLabel = (GRichTextField)GetChildAt(0);
        }

        public void SetDesc(string desc)
        {
            this.scrollPane.posY = 0;
            this.descLabel.text = desc;

            // Touch scrolling is enabled only when the text overflows the component; shorter text
            // stays fixed at the top.
            if (this.descLabel.actualHeight > this.actualHeight)
            {
                this.scrollPane.touchEffect = true;
            }
            else
            {
                this.scrollPane.touchEffect = false;
            }
        }
    }
}
