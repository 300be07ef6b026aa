/*
 * GButton subclass with no members of its own; EducationNode attaches its click handler.
 */
using FairyGUI;

namespace EducationUI
{
	public class AllianceBtn : GButton
	{
	}
}
