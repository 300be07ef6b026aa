using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The alliance row at the top of the mates list.
	/// </summary>
	public class MatesListExtraNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsib4t8h";
	}
}
