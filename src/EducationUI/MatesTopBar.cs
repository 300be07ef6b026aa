/*
 * A FairyGUI component type with no fields, methods or overrides of its own.
 */
using FairyGUI;

namespace EducationUI
{
	public class MatesTopBar : GComponent
	{
	}
}
