using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// A cell of the development lists: a food (foodNode.foodData) or a cowboy to eat (ForemanData).
	/// </summary>
	public class HiredNode : GButton
	{
		public FoodNode foodNode;
		public ForemanData ForemanData;
		public const string URL = "ui://cwbp4k2ucb";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			foodNode = (FoodNode)GetChildAt(1);
		}
	}
}
