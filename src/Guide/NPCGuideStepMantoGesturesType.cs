/// <summary>
/// Which gesture an NPC guide step shows: none, Manto, Foreman or TNT.
/// </summary>
public enum NPCGuideStepMantoGesturesType
{
	None,
	Manto,
	Foreman,
	TNT,
}
