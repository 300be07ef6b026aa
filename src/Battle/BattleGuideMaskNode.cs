using FairyGUI;

namespace Battle
{
	/// <summary>
	/// The battle's own guide mask: its windows are fitted over the control the guide explains.
	/// </summary>
	public class BattleGuideMaskNode : GComponent
	{
		public Controller maskPositionStatus;
		public GGraph window;
		public GGraph window2;
		public const string URL = "ui://b4tt1e00mask";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			maskPositionStatus = GetControllerAt(0);
			window = (GGraph)GetChildAt(0);
			window2 = (GGraph)GetChildAt(1);
		}
	}
}
