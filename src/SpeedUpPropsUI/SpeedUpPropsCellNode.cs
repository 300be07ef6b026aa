/*
 * Binds one speed-up prop cell by child index; SetData fills it for a prop id, and the use button
 * asks the data handler to spend that prop, posting the guide notification only when UseProps
 * succeeds.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace SpeedUpPropsUI
{
	/// <summary>
	/// One speed-up prop; its use button spends one: every working mine digs one ore more.
	/// </summary>
	public class SpeedUpPropsCellNode : GComponent
	{
		public GTextField titleLabel;
		public GButton useBtn;
		public int propsId;
		public const string URL = "ui://sp7u9p0ac0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			titleLabel = (GTextField)GetChildAt(0);
			useBtn = (GButton)GetChildAt(1);
			useBtn.onClick.Add(() =>
			{
				// Reads propsId at click time, so a pooled cell that SetData refilled spends its
				// current prop.
				if (DataHandler<SpeedUpPropsDataHandler>.Instance.UseProps(propsId))
				{
					NotificationCenter.Default.Post(GuideNotification.GuideUseSpeedUpPropsNotification, this, propsId);
				}
			});
		}

		public void SetData(int id)
		{
			propsId = id;
			name = "propsCell" + id;
			// For example, id 3 with 5 held shows "3 x5".
			titleLabel.text = id + " x" + DataHandler<SpeedUpPropsDataHandler>.Instance.GetCount(id);
		}
	}
}
