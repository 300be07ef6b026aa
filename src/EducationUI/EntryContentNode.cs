using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The entries of the entry box, each a button named after its system, shown once the system is
	/// unlocked. UnlockSystemReloadList ({system: unlocked}) shows or hides entries at once.
	/// </summary>
	public class EntryContentNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsmavatadio7";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			for (int i = 0; i < numChildren; i++)
			{
				GObject btn = GetChildAt(i);
				btn.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(btn.name);
			}
			NotificationCenter.Default.Register("UnlockSystemReloadList", this, ReloadListEvent);
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		void ReloadListEvent(NotificationMessage msg)
		{
			foreach (var pair in ObjectConvert.toDictionary(msg.UserInfo))
			{
				GObject btn = getBtn(pair.Key);
				if (btn != null)
				{
					btn.visible = ObjectConvert.toBool(pair.Value);
				}
			}
		}

		public GObject getBtn(string name)
		{
			return GetChild(name);
		}
	}
}
