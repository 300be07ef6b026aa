/*
 * A FairyGUI button type that adds nothing to GButton's own behavior.
 */
using FairyGUI;

namespace EducationUI
{
	public class MantoUnlockBtn : GButton
	{
	}
}
