/*
 * An empty GComponent subclass, so it behaves just like its base.
 */
using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareEquipmentIconNode : GComponent
	{
	}
}
