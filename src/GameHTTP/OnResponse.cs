/*
 * Callback that receives the request and its final message, whether success or error.
 */
namespace GameHTTP
{
	public delegate void OnResponse(HTTPRequest request, HTTPMessage response);
}
