using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The button of a mine that is not working yet: its unlock, then its TNT.
	/// </summary>
	public class MantoUnlockedNode : GButton
	{
		public const string URL = "ui://i5c3g3lsc3lw29";
	}
}
