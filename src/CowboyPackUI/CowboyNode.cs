/*
 * Reload rebuilds three pooled lists from the package, piece and foreman data handlers, and names
 * each cell by a prefix plus the item id. The two lookup methods then scan the package and piece
 * lists by the data object stored on each cell, so they only find cells after Reload has run.
 */
using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// The cowboy window's content: the player's card packs and cowboy pieces, each cell with its
	/// id as data.
	/// </summary>
	public class CowboyNode : GComponent
	{
		public GButton closeButton;
		public GList cowboyPackageList;
		public GList pieceList;
		public CowboyListNode cowboyListNode;
		public const string URL = "ui://cwbp4k2uc0";

		public static CowboyNode CreateInstance()
		{
			return (CowboyNode)UIPackage.CreateObject("CowboyPackUI", "CowboyNode");
		}

		/// <summary>
		/// Fields are bound by child order in the published component, so reordering children in
		/// the editor breaks these casts.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			cowboyPackageList = (GList)GetChildAt(1);
			pieceList = (GList)GetChildAt(2);
			cowboyListNode = (CowboyListNode)GetChildAt(3);
		}

		/// <summary>
		/// Cells go back to the pool before refilling, so calling Reload again replaces the lists
		/// rather than appending to them. The hired list takes every foreman, because the predicate
		/// is always true.
		/// </summary>
		public void Reload()
		{
			cowboyPackageList.RemoveChildrenToPool();
			foreach (var data in DataHandler<CowboyPackageDataHandler>.Instance.GetPackageDatas())
			{
				var cell = cowboyPackageList.AddItemFromPool().asButton;
				cell.name = "package" + data.Id;
				cell.data = data;
				cell.title = Common.LocalizedStringForKey("cowboy_package_" + data.Type) + " x" + data.Count;
			}
			pieceList.RemoveChildrenToPool();
			foreach (var data in DataHandler<CowboyPieceDataHandler>.Instance.getCowboyPieceDatas())
			{
				var cell = pieceList.AddItemFromPool().asButton;
				cell.name = "piece" + data.Id;
				cell.data = data;
				cell.title = Common.LocalizedStringForKey("cowboy_piece_" + data.Id) + " " + data.Count + "/" + data.NeedCount;
			}
			var hiredList = cowboyListNode.hiredList;
			hiredList.RemoveChildrenToPool();
			foreach (var foreman in DataHandler<ForemanDataHandler>.Instance.GetForemanList(f => true))
			{
				var cell = (HiredCellNode)hiredList.AddItemFromPool();
				cell.name = "cowboy" + foreman.Id;
				// For foreman 3 at level 5 with grade 2, the title is the localized manto_foreman
				// text followed by "3  Lv 5  ★2".
				cell.title.text = Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id + "  Lv " + foreman.Level + "  ★" + foreman.Grade;
				cell.promoteBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new CowboyPromoteWindow(foreman)));
			}
		}

		/// <summary>
		/// The cell of the junior card pack.
		/// </summary>
		public GObject getJuniorPackageBtn()
		{
			// Returns the first cell whose package type is "junior", or null when the list has
			// none.
			for (int i = 0; i < cowboyPackageList.numChildren; i++)
			{
				var cell = cowboyPackageList.GetChildAt(i);
				if (((CowboyPackageData)cell.data).Type == "junior")
				{
					return cell;
				}
			}
			return null;
		}

		public GObject getCowboyPieceNode(int pieceId)
		{
			for (int i = 0; i < pieceList.numChildren; i++)
			{
				var cell = pieceList.GetChildAt(i);
				if (((CowboyPieceData)cell.data).Id == pieceId)
				{
					return cell;
				}
			}
			return null;
		}
	}
}
