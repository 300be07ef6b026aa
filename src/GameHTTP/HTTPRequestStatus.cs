/*
 * Lists three request states: None, Requesting and Complete.
 */
namespace GameHTTP
{
	public enum HTTPRequestStatus
	{
		None,
		Requesting,
		Complete,
	}
}
