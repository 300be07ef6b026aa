/// <summary>
/// The success code under the names that the network callers use.
/// </summary>
public static class ErrorCode
{
	public const ServerErrorCode Success = ServerErrorCode.NO_ERROR;
	public const ServerErrorCode NONE = ServerErrorCode.NO_ERROR;
}
