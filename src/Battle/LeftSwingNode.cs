using FairyGUI;

namespace Battle
{
	/// <summary>
	/// The left side of the battle: the bullets left and the bottom bar.
	/// </summary>
	public class LeftSwingNode : GComponent
	{
		public GGraph bgBottom;
		public GTextField bulletListNode;
		public const string URL = "ui://b4tt1e00left";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bgBottom = (GGraph)GetChildAt(0);
			bulletListNode = (GTextField)GetChildAt(1);
		}
	}
}
