using System;

/// <summary>
/// One instance of T for the whole game, made at first use.
/// </summary>
public class SingletonData<T> where T : class, new()
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The instance of a singleton type named at run time (the module list).
	/// </summary>
	public static object InstanceOf(Type type)
	{
		return typeof(SingletonData<>).MakeGenericType(type).GetProperty("Instance").GetValue(null);
	}
}
