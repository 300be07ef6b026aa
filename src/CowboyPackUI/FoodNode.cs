/*
 * A list cell component that carries the food it shows in foodData.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class FoodNode : GComponent
	{
		public FoodData foodData;
		public const string URL = "ui://cwbp4k2ucd";
	}
}
