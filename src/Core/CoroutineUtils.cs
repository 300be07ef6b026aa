using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a component, on the start object.
/// </summary>
public class CoroutineUtils : MonoBehaviour
{
	static CoroutineUtils _instance;

	public static CoroutineUtils Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GlobalController.Instance.gameObject.AddComponent<CoroutineUtils>();
			}
			return _instance;
		}
	}
}
