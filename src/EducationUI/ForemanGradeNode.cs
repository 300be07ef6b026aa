/*
 * Declares a FairyGUI component type that adds no members or behavior.
 */
using FairyGUI;

namespace EducationUI
{
	public class ForemanGradeNode : GComponent
	{
	}
}
