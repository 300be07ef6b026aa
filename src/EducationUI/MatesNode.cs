using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The mates page: its list starts with the alliance row (MatesListExtraNode); mask highlights
	/// the rows in view.
	/// </summary>
	public class MatesNode : GComponent
	{
		public GList list;
		public GGraph mask;
		public const string URL = "ui://i5c3g3lslp6u3g";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
			mask = (GGraph)GetChildAt(1);

			list.AddItemFromPool(MatesListExtraNode.URL);
		}
	}
}
