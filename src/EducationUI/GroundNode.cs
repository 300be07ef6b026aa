/*
 * Exposes the component's NPC button, battle-prepare ground and trade ground, cast from child
 * slots 0, 1 and 2 at construction.
 */
using FairyGUI;

namespace EducationUI
{
	public class GroundNode : GComponent
	{
		public NpcButton npcButton;
		public BattlePrepareGroundNode battePrepareGroundNode;
		public TradeGroundNode tradeGroundNode;
		public const string URL = "ui://i5c3g3lsgwnt7";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			npcButton = (NpcButton)GetChildAt(0);
			battePrepareGroundNode = (BattlePrepareGroundNode)GetChildAt(1);
			tradeGroundNode = (TradeGroundNode)GetChildAt(2);
		}
	}
}
