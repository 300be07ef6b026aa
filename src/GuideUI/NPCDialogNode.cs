/*
 * The NPC dialogue box: the NPC picture, the rich text of the line, an arrow and a tab group.
 */
using FairyGUI;

namespace GuideUI
{
	public class NPCDialogNode : GComponent
	{
		public GLoader npcIcon;
		public GRichTextField dialogText;
		public GImage arrow;
		public GGroup tabGroup;
		public const string URL = "ui://gu1deu1xnpc01";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Casts by child index, so a child out of order or of another type throws here.
			npcIcon = (GLoader)GetChildAt(0);
			dialogText = (GRichTextField)GetChildAt(1);
			arrow = (GImage)GetChildAt(2);
			tabGroup = (GGroup)GetChildAt(3);
		}
	}
}
