using FairyGUI;

/// <summary>
/// The game's repeating timers (every interval seconds; repeat 0 runs until removed).
/// </summary>
public class TimerManager : SingletonData<TimerManager>
{
	public void Add(float interval, int repeat, TimerCallback callback)
	{
		Timers.inst.Add(interval, repeat, callback);
	}

	public void Remove(TimerCallback callback)
	{
		Timers.inst.Remove(callback);
	}
}
