/// <summary>
/// One slot of the furnace: the complex material it fuses and when that ends.
/// </summary>
public class FuseSlotData
{
	public int Index;
	public int ComplexId;
	public int EndTime;

	public FuseSlotStatus Status
	{
		get
		{
			if (ComplexId == 0)
			{
				return FuseSlotStatus.Empty;
			}
			return EndTime > NTPManger.Instance.time ? FuseSlotStatus.Fusing : FuseSlotStatus.Complete;
		}
	}
}
