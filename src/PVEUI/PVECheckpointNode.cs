using FairyGUI;

namespace PVEUI
{
	/// <summary>
	/// The stages of the shown chapter.
	/// </summary>
	public class PVECheckpointNode : GComponent
	{
		public GList list;
		public const string URL = "ui://pv3ui000chec";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
		}

		/// <summary>
		/// Scrolls to the last stage that is open.
		/// </summary>
		public void moveLastStage()
		{
			int currentStageId = DataHandler<PveDataHandler>.Instance.PveUserData.StageId;
			for (int i = list.numChildren - 1; i >= 0; i--)
			{
				if (((PVEStageCellNode)list.GetChildAt(i)).stageId <= currentStageId)
				{
					list.ScrollToView(i);
					return;
				}
			}
		}
	}
}
