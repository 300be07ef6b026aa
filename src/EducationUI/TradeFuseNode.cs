using FairyGUI;

namespace EducationUI
{
	public class TradeFuseNode : GComponent
	{
		public FuseBtn fuseButton;
		public const string URL = "ui://i5c3g3lste2yadijo";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			fuseButton = (FuseBtn)GetChildAt(0);
		}
	}
}
