/*
 * Fills a FairyGUI list with one pooled prop button for each id from the speed-up props handler.
 * It rebuilds the list at construction and on every DataReload notification, until Dispose
 * unregisters it.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The speed-up props the player holds, one button each.
	/// </summary>
	public class FastSpeedUpPropListNode : GComponent
	{
		public GList propsList;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			propsList = (GList)GetChildAt(0);
			ReloadList();
			NotificationCenter.Default.Register(SpeedUpPropsDataHandler.DataReload, this, msg => ReloadList());
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		public void ReloadList()
		{
			propsList.RemoveChildrenToPool();
			// A null list from the handler counts as empty, so the list ends up with no buttons.
			foreach (var propsId in DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverDataListWithCount() ?? new System.Collections.Generic.List<int>())
			{
				((FastSpeedUpPropsBtn)propsList.AddItemFromPool(FastSpeedUpPropsBtn.URL)).SetData(propsId);
			}
		}
	}
}
