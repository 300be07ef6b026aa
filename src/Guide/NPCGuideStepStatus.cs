/// <summary>
/// Phases of an NPC dialogue step: show in, show text, show out.
/// </summary>
public enum NPCGuideStepStatus
{
	None,
	ShowInPrepare,
	ShowIn,
	ShowTextPrepare,
	ShowText,
	ShowTextEnd,
	ShowOutPrepare,
	ShowOut,
}
