using FairyGUI;

namespace ButtonUI
{
	public class OrangeButton14 : GButton
	{
		/// <summary>
		/// "enough" or "lack": whether the player has the price.
		/// </summary>
		public Controller status;

		public GTextField dollarCount;

		public const string URL = "ui://bu770nuior14";

		public static OrangeButton14 CreateInstance()
		{
			return (OrangeButton14)UIPackage.CreateObject("ButtonUI", "OrangeButton14");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			dollarCount = (GTextField)GetChildAt(2);
		}
	}
}
