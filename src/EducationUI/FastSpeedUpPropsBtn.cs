/*
 * Drives the button for one speed-up prop. SetData stores the id, names the button and titles it
 * with the held count. A click asks the handler to use the prop and posts the guide notification
 * only if that succeeds.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// Uses one speed-up prop: every working mine digs one ore more.
	/// </summary>
	public class FastSpeedUpPropsBtn : GButton
	{
		public GGraph guideTouch;
		public int propsId;
		public const string URL = "ui://i5c3g3lsfypetadit8";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() =>
			{
				if (DataHandler<SpeedUpPropsDataHandler>.Instance.UseProps(propsId))
				{
					NotificationCenter.Default.Post(GuideNotification.GuideUseSpeedUpPropsNotification, this, null);
				}
			});
		}

		public void SetData(int id)
		{
			propsId = id;
			// For example, id 3 gives the name "props3" and the title "3 x" followed by the held
			// count.
			name = "props" + id;
			title = id + " x" + DataHandler<SpeedUpPropsDataHandler>.Instance.GetCount(id);
		}
	}
}
