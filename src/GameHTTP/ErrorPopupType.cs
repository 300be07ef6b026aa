namespace GameHTTP
{
	/// <summary>
	/// None: the caller handles errors; Restart: an alert whose button starts the game again.
	/// </summary>
	public enum ErrorPopupType
	{
		None,
		Restart,
	}
}
