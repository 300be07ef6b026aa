/// <summary>
/// Where the player is in the adventure: the chapter and the stage to play next.
/// </summary>
public class PveData
{
	public int ChapterId;
	public int StageId;
}
