/*
 * A FairyGUI label type with no members beyond those GLabel provides.
 */
using FairyGUI;

namespace EducationUI
{
	public class MantoTimeLabel : GLabel
	{
	}
}
