/// <summary>
/// A furnace slot's state: empty, fusing (counting down), complete (ready to collect).
/// </summary>
public enum FuseSlotStatus
{
	Empty,
	Fusing,
	Complete,
}
