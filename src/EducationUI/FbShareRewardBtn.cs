/*
 * Shares the localized title and message, along with the configured download URL, through the
 * share utility when the button is clicked.
 */
using FairyGUI;

namespace EducationUI
{
	public class FbShareRewardBtn : GButton
	{
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			onClick.Add(() => GameLib.ShareUtil.ShareText(Common.LocalizedStringForKey("ShareTitle"), Common.LocalizedStringForKey("ShareMessage"), CommonConfig.ShareDownloadUrl));
		}
	}
}
