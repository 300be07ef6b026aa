/*
 * Fills one shop cell from a config dictionary. The title shows the item count and the localized
 * name. The price label shows the first cost found for the cell's costId, or stays empty when none
 * is found.
 */
using System.Collections.Generic;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// One of the western shop's goods: what it gives and its price.
	/// </summary>
	public class WesternShopCellNode : GComponent
	{
		public GTextField title;
		public GTextField priceLabel;
		public const string URL = "ui://i5c3g3lsm12aadina";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by position, so this must run before Reload and must match the
			// layout's child order.
			title = (GTextField)GetChildAt(0);
			priceLabel = (GTextField)GetChildAt(1);
		}

		public void Reload(Dictionary<string, object> config)
		{
			// A missing "count" reads as 0 and a missing "key" reads as an empty key.
			title.text = config.intValue("count", 0) + " " + Common.LocalizedStringForKey(config.stringValue("key", string.Empty));
			ObjectKeyCount cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(config.intValue("costId", 0));
			priceLabel.text = cost == null ? string.Empty : cost.Count + " " + Common.LocalizedStringForKey(cost.Key);
		}
	}
}
