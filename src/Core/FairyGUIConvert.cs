using FairyGUI;

/// <summary>
/// Helpers between FairyGUI objects and the engine objects they show.
/// </summary>
public static class FairyGUIConvert
{
	/// <summary>
	/// Destroys the engine object that the graph shows (a skeleton) and lets it go.
	/// </summary>
	public static void NativeObjectDispose(GGraph graph)
	{
		var component = graph.data as UnityEngine.Component;
		if (component != null)
		{
			UnityEngine.Object.Destroy(component.gameObject);
		}
		graph.data = null;
	}
}
