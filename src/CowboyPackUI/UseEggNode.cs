using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// How many of which food (its index in the food list) the cowboy is to eat.
	/// </summary>
	public class UseEggNode : GComponent
	{
		public GTextField countLabel;
		public int count;
		public int foodIndex;
		public const string URL = "ui://cwbp4k2ucc";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			countLabel = (GTextField)GetChildAt(0);
		}

		public void setCount(int count, int foodIndex)
		{
			this.count = count;
			this.foodIndex = foodIndex;
			countLabel.text = "x" + count;
		}
	}
}
