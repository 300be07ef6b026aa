/*
 * Any value but None makes HTTPRequest show and hide the loading indicator.
 */
namespace GameHTTP
{
	public enum ActivityIndicatorType
	{
		None,
		Always,
	}
}
