/*
 * Reload fills the cell from a config dictionary, reading "limit" and "costId" (0 when absent) and
 * taking the first cost of that id. The buy handler checks the owned count against the limit and
 * spends the cost. Only if spending succeeds does it add one decoration, refresh the count label
 * and post the guide step with the id.
 */
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// A decoration for sale: its icon, its effect, how many the player may own, and the buy button.
	/// A bought one is counted as the object "decoration" + id.
	/// </summary>
	public class DecorationShopCellNode : GComponent
	{
		public GLoader decorationIconNode;
		public GTextField decorationInfoNode;
		public GTextField limitLabel;
		public GButton buyButton;
		public const string URL = "ui://i5c3g3lslp6u3v";

		int _id;
		int _limit;
		ObjectKeyCount _cost;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			decorationIconNode = (GLoader)GetChildAt(0);
			decorationInfoNode = (GTextField)GetChildAt(1);
			limitLabel = (GTextField)GetChildAt(2);
			buyButton = (GButton)GetChildAt(3);
			buyButton.onClick.Add(BuyEvent);
		}

		string ObjectKey
		{
			get { return "decoration" + _id; }
		}

		public void Reload(int id, Dictionary<string, object> config)
		{
			_id = id;
			_limit = config.intValue("limit", 0);
			_cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(config.intValue("costId", 0));
			decorationIconNode.url = "ui://EducationUI/" + ObjectKey;
			decorationInfoNode.text = Common.LocalizedStringForKey(ObjectKey + "_effect");
			// With no cost found, the button shows an empty title.
			buyButton.title = _cost == null ? string.Empty : _cost.Count + " " + Common.LocalizedStringForKey(_cost.Key);
			ReloadLimit();
		}

		void ReloadLimit()
		{
			// Shown as owned over limit, e.g. "2/3".
			limitLabel.text = DataHandler<ObjectDataHandler>.Instance.GetCount(ObjectKey) + "/" + _limit;
		}

		void BuyEvent()
		{
			var objectHandler = DataHandler<ObjectDataHandler>.Instance;
			// With a limit of 0, the default when the config lacks one, any count of 0 or more
			// returns here.
			if (objectHandler.GetCount(ObjectKey) >= _limit)
			{
				return;
			}
			ServerErrorCode code = objectHandler.Spend(new[] { _cost });
			if (code != ServerErrorCode.NO_ERROR)
			{
				// On failure nothing is added and the label stays as it was.
				PopupManager.ProcessErrorCodeForLackCount(code, _cost.Count, null);
				return;
			}
			objectHandler.AddCount(ObjectKey, 1);
			ReloadLimit();
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchDecorationBuyButtonNotification, this, _id);
		}
	}
}
