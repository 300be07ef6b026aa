using System.Collections.Generic;

/// <summary>
/// A list whose ToArray is a copy to walk while the list changes.
/// </summary>
public class ExtendList<T> : List<T>
{
	public new T[] ToArray
	{
		get { return base.ToArray(); }
	}
}
