/// <summary>
/// Shared constants; LoadingSFX is the Resources path of the loading sound.
/// </summary>
public static class CommonDefine
{
	public const string LoadingSFX = "Sound/loading";
}
