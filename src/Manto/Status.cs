namespace Manto
{
	/// <summary>
	/// Named states of a mine; Init is the state a mine starts in.
	/// </summary>
	public static class Status
	{
		public const MantoStatus Init = MantoStatus.Locked;
	}
}
