/*
 * The mine list is built once, in the constructor, from the activated mines. A tap opens a confirm
 * window and at the same time posts the guide notification with the mine id. Only the confirm
 * callback changes the counts and closes this window. getMantoCellNode lets a guide step find a
 * mine's cell.
 */
using CommonUI;
using FairyGUI;
using GameLib.NotificationCenter;

namespace SetDecorationUI
{
	/// <summary>
	/// Chooses the working mine to place a decoration on; the choice is confirmed, then the
	/// decoration leaves the bag and the mine keeps its id (object "mantoDecoration" + mine id).
	/// </summary>
	public class SetDecorationWindow : Window, IPopupWindow
	{
		public SetDecorationNode mainNode;

		readonly int _decorationId;

		public string ResourceName
		{
			get { return "SetDecorationNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public SetDecorationWindow(int decorationId)
		{
			UIPackage.AddPackage("UI/SetDecorationUI");
			UIObjectFactory.SetPackageItemExtension(SetDecorationNode.URL, typeof(SetDecorationNode));
			UIObjectFactory.SetPackageItemExtension(SetDecorationMantoCellNode.URL, typeof(SetDecorationMantoCellNode));
			_decorationId = decorationId;
			modal = true;
			mainNode = (SetDecorationNode)UIPackage.CreateObject("SetDecorationUI", "SetDecorationNode");
			contentPane = mainNode;
			mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
			foreach (MantoData manto in DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas)
			{
				var cell = (SetDecorationMantoCellNode)mainNode.mantoList.AddItemFromPool();
				cell.mantoId = manto.id;
				cell.bg.title = manto.id.ToString();
				// mantoId is read when tapped, from the cell captured for this iteration.
				cell.bg.onClick.Add(() => ChooseManto(cell.mantoId));
			}
		}

		void ChooseManto(int mantoId)
		{
			PopupManager.Instance.ShowWindow(new AlertConfirmWindow(Common.LocalizedStringForKey("set_decoration_sure"), () =>
			{
				var objects = DataHandler<ObjectDataHandler>.Instance;
				string mantoKey = "mantoDecoration" + mantoId;
				// Takes one decoration of this id out of the bag.
				objects.AddCount("decoration" + _decorationId, -1);
				// Adds the difference so the count ends equal to the decoration id, e.g. it holds
				// 5 and the id is 7, so 2 is added and it holds 7.
				objects.AddCount(mantoKey, _decorationId - objects.GetCount(mantoKey));
				PopupManager.Instance.HideWindow(this);
			}));
			// Posted as the confirm window opens, before the player answers, so a cancel still
			// sends it.
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchSetToMantoNotification, this, mantoId);
		}

		public SetDecorationMantoCellNode getMantoCellNode(int mantoId)
		{
			// A linear search over the list; the first cell with the id wins.
			for (int i = 0; i < mainNode.mantoList.numChildren; i++)
			{
				var cell = (SetDecorationMantoCellNode)mainNode.mantoList.GetChildAt(i);
				if (cell.mantoId == mantoId)
				{
					return cell;
				}
			}
			// Null when no activated mine has that id.
			return null;
		}
	}
}
