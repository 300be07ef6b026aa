/// <summary>
/// Where the main screen's entry box is: open, closed, or moving between the two.
/// </summary>
public enum BoxState
{
	hidden,
	moving,
	show,
}
