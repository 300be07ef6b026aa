/*
 * An empty FairyGUI component that adds nothing to GComponent.
 */
using FairyGUI;

namespace EducationUI
{
	public class FuseNeedCellNode : GComponent
	{
	}
}
