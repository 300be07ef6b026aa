/// <summary>
/// Who leads the game: the player, or a running guide.
/// </summary>
public enum GlobalControlType
{
	User,
	Guide,
}
