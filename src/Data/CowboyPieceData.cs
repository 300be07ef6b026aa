/// <summary>
/// The player's pieces of one cowboy: NeedCount of them and NeedGold gold make the cowboy.
/// </summary>
public class CowboyPieceData
{
	public int Id;
	public int Count;
	public int NeedCount;
	public long NeedGold;

	public bool CanCompose
	{
		get { return NeedCount > 0 && Count >= NeedCount; }
	}
}
