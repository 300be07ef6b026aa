using System.Collections.Generic;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The weapons page: the western shop's goods (shop.json "westShop") and the decoration shop
	/// (shop.json "decoration"), one at a time by the type controller.
	/// </summary>
	public class WeaponNode : GComponent
	{
		public Controller type;
		public GButton westShopBtn;
		public GButton decorationShopBtn;
		public WesternShopRefreshNode westShopRefreshNode;
		public GList westShopList;
		public GList decorationList;
		public const string URL = "ui://i5c3g3lsvr9u5k";

		/// <summary>
		/// The list the page shows.
		/// </summary>
		public GList list
		{
			get { return type.selectedPage == "westShop" ? westShopList : decorationList; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			type = GetControllerAt(0);
			westShopBtn = (GButton)GetChildAt(0);
			decorationShopBtn = (GButton)GetChildAt(1);
			westShopRefreshNode = (WesternShopRefreshNode)GetChildAt(2);
			westShopList = (GList)GetChildAt(3);
			decorationList = (GList)GetChildAt(4);

			FillList(westShopList, "westShop", (cell, id, config) => ((WesternShopCellNode)cell).Reload(config));
			ReloadList();
		}

		/// <summary>
		/// Refills the decoration shop (the counts owned change as decorations are bought or placed).
		/// </summary>
		public void ReloadList()
		{
			decorationList.RemoveChildrenToPool();
			FillList(decorationList, "decoration", (cell, id, config) => ((DecorationShopCellNode)cell).Reload(id, config));
		}

		static void FillList(GList list, string shop, System.Action<GObject, int, Dictionary<string, object>> reload)
		{
			var items = ConfigHandler<ShopDataHandler>.Instance.GetShopConfig(shop);
			foreach (var pair in items)
			{
				reload(list.AddItemFromPool(), ObjectConvert.toInt(pair.Key), ObjectConvert.toDictionary(pair.Value));
			}
		}

		/// <summary>
		/// The index-th cell (from 1) of the western shop, or null.
		/// </summary>
		public WesternShopCellNode GetWestShopCellNode(int index)
		{
			return index > 0 && index <= westShopList.numChildren ? westShopList.GetChildAt(index - 1) as WesternShopCellNode : null;
		}

		public WesternShopRefreshNode GetWestShopRefreshNode()
		{
			return westShopRefreshNode;
		}

		/// <summary>
		/// The index-th cell (from 1) of the decoration shop, or null.
		/// </summary>
		public DecorationShopCellNode GetDecorationShopCellNode(int index)
		{
			return index > 0 && index <= decorationList.numChildren ? decorationList.GetChildAt(index - 1) as DecorationShopCellNode : null;
		}
	}
}
