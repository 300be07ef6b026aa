/*
 * Lists the held speed-up props, one pooled cell per id. It fills the list once its children are
 * bound, and it refills on each DataReload notification until Dispose drops its registrations.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace SpeedUpPropsUI
{
	/// <summary>
	/// The speed-up props the player holds, one cell each.
	/// </summary>
	public class SpeedUpPropsNode : GComponent
	{
		public GList list;
		public GGraph maskBg;
		public GButton closeButton;
		public const string URL = "ui://sp7u9p0an0";

		public static SpeedUpPropsNode CreateInstance()
		{
			return (SpeedUpPropsNode)UIPackage.CreateObject("SpeedUpPropsUI", "SpeedUpPropsNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
			maskBg = (GGraph)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
			Reload();
			NotificationCenter.Default.Register(SpeedUpPropsDataHandler.DataReload, this, msg => Reload());
		}

		public override void Dispose()
		{
			// Removes every registration owned by this node, so DataReload no longer calls Reload
			// on a disposed list.
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		public void Reload()
		{
			// Returns the old cells to the pool so that AddItemFromPool reuses them, not new
			// instances.
			list.RemoveChildrenToPool();
			// A null list from the handler counts as empty and leaves the list blank.
			foreach (var propsId in DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverDataListWithCount() ?? new System.Collections.Generic.List<int>())
			{
				((SpeedUpPropsCellNode)list.AddItemFromPool(SpeedUpPropsCellNode.URL)).SetData(propsId);
			}
		}
	}
}
