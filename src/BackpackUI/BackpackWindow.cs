/*
 * Builds the bag as a modal popup. It registers the node and cell classes before creating the
 * content, so the casts to BackpackNode and DecorationCellNode succeed. The decoration list is
 * filled once, in shop-config order, with only the decorations whose owned count is above 0.
 */
using FairyGUI;

namespace BackpackUI
{
	/// <summary>
	/// The bag; its decoration tab lists the decorations the player owns (shop.json "decoration"),
	/// each with a button to place it on a mine.
	/// </summary>
	public class BackpackWindow : Window, IPopupWindow
	{
		public BackpackNode mainNode;

		public string ResourceName
		{
			get { return "BackpackNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BackpackWindow()
		{
			UIPackage.AddPackage("UI/BackpackUI");
			UIObjectFactory.SetPackageItemExtension(BackpackNode.URL, typeof(BackpackNode));
			UIObjectFactory.SetPackageItemExtension(DecorationCellNode.URL, typeof(DecorationCellNode));
			modal = true;
			mainNode = (BackpackNode)UIPackage.CreateObject("BackpackUI", "BackpackNode");
			contentPane = mainNode;
			mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
			// Each shop entry's key is the decoration id, and the owned count is read under
			// "decoration" + id, so id 3 is listed only when decoration3 has a count above 0.
			foreach (var pair in ConfigHandler<ShopDataHandler>.Instance.GetShopConfig("decoration"))
			{
				int id = ObjectConvert.toInt(pair.Key);
				if (DataHandler<ObjectDataHandler>.Instance.GetCount("decoration" + id) > 0)
				{
					((DecorationCellNode)mainNode.decorationList.AddItemFromPool()).Reload(id);
				}
			}
		}

		public void gotoDecorationTab()
		{
			mainNode.tab.selectedPage = "decoration";
		}

		public DecorationCellNode getFirstDecortionCellNode()
		{
			// Returns null when the list is empty or when its first child is not a
			// DecorationCellNode.
			return mainNode.decorationList.numChildren > 0 ? mainNode.decorationList.GetChildAt(0) as DecorationCellNode : null;
		}
	}
}
