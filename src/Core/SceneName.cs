/// <summary>
/// Scenes are loaded by each member's ToString() name, so names must match scenes.
/// </summary>
public enum SceneName
{
	LoadingScene,
	MainScene,
}
