namespace CommonUI
{
	/// <summary>
	/// What an alert runs when the player accepts it.
	/// </summary>
	public delegate void AlertWindowOkEvent();
}
