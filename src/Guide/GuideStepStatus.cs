/// <summary>
/// Phases of a guide step: none, start, prepare, process, complete.
/// </summary>
public enum GuideStepStatus
{
	None,
	Start,
	Prepare,
	Process,
	Complete,
}
