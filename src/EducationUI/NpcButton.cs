using EducationAnimation;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The NPC on the ground. Its humanData is in "npcIdle" until a guide sends it to "npcGuide".
	/// </summary>
	public class NpcButton : GButton
	{
		public HumanData humanData;
		public GGraph npcGraph;
		public const string URL = "ui://i5c3g3lss37zadiev";

		public static NpcButton CreateInstance()
		{
			return (NpcButton)UIPackage.CreateObject("EducationUI", "NpcButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			npcGraph = (GGraph)GetChildAt(0);

			humanData = new HumanData();
			humanData.AddState(new State("npcIdle"));
			humanData.AddState(new State("npcGuide"));
			humanData.Enter("npcIdle");

			onClick.Add(OnClickNpc);
		}

		void OnClickNpc()
		{
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchNpcButtonNotification, this, null);
		}
	}
}
