/// <summary>
/// A mine's state: locked, unlocked (paid for, not yet working), working.
/// </summary>
public enum MantoStatus
{
	Locked,
	Unlocked,
	Activate,
}
