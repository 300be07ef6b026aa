/*
 * Keeps the button's visibility and prop total current. Reload runs once at construction and again
 * on each tab change, system unlock or props data reload. Dispose drops those registrations before
 * the base disposal runs.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// Opens the speed-up props window; shows how many props the player holds. It is there on the
	/// mines and trade pages once the speed-up props are unlocked.
	/// </summary>
	public class SpeedUpPropsBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsgqjrtadis8";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			onClick.Add(() => PopupManager.Instance.ShowWindow(new SpeedUpPropsWindow()));
			NotificationCenter.Default.Register(GuideNotification.EducationTabChangeNotification, this, msg => Reload());
			NotificationCenter.Default.Register(GuideNotification.GuideUnlockSystemNotification, this, msg => Reload());
			NotificationCenter.Default.Register(SpeedUpPropsDataHandler.DataReload, this, msg => Reload());
			Reload();
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		void Reload()
		{
			var eduNode = EducationNode.educationNode;
			// With no education node yet, the mines page is assumed.
			string page = eduNode == null ? EducationNode.PAGE_MANTO : eduNode.page.selectedPage;
			visible = (page == EducationNode.PAGE_MANTO || page == EducationNode.PAGE_TRADE)
				&& DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("speedUpProps");
			int count = 0;
			// A null list counts as empty. The title sums GetCount over the listed ids, so counts
			// 2 and 3 give "x5".
			foreach (var propsId in DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverDataListWithCount() ?? new System.Collections.Generic.List<int>())
			{
				count += DataHandler<SpeedUpPropsDataHandler>.Instance.GetCount(propsId);
			}
			title = "x" + count;
		}
	}
}
