/*
 * Keeps a singleton estimate of server time and posts a notification when the server's day rolls
 * over. Setting ServerTime stores the gap between the server's Unix seconds and the device clock,
 * and every time getter adds that gap to DateTime.UtcNow. The first set also starts a one-second
 * FairyGUI timer. The timer compares the current time with the next midnight in the server's UTC+8
 * zone, posts PassZeroTime once the time is more than two seconds past it, and then computes the
 * following midnight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class NTPManger {

	/// <summary>
	/// Server zone offset in seconds: 8 hours × 3600 = 28800, matching ServerTimeZone.
	/// </summary>
	public static int ServerTimeOffset = 28800;

	public const int DayTicks = 86400;
	public const int ServerTimeZone = 8;

	public static DateTime UnixDateTime = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	/// <summary>
	/// ZeroTimeStamp uses this shifted epoch as its base, so a midnight that carries the same
	/// 8-hour shift as ServerNowTime lands on the same scale as time.
	/// </summary>
	public static DateTime ServerDateTime = UnixDateTime.AddSeconds (ServerTimeOffset);

	double _networkOffset;
	double _serverTime;

	int _zeroTimeStamp;

	static readonly NTPManger _instance = new NTPManger();
	NTPMangerStep _step;

	public double ServerTime {
		get{
			return _serverTime;
		}
		set{
			_serverTime = value;
			// Example: if the server reports 1000 and the device clock reads 990 seconds since the
			// epoch, the offset is 10, and NowTime becomes UtcNow plus 10 seconds.
			_networkOffset = _serverTime - (DateTime.UtcNow - UnixDateTime).TotalSeconds ;
			// Only the first set starts the timer; later sets reach the unchanged-value early
			// return in hasRegisterTimer.
			hasRegisterTimer = true;
		}
	}
		


	public DateTime NowTime {
		get{
			return DateTime.UtcNow.AddSeconds(_networkOffset);
		}
	}

	public DateTime ServerNowTime {
		get{
			return DateTime.UtcNow.AddSeconds(_networkOffset + ServerTimeOffset);
		}
	}

	public int ZeroTimeStamp
	{
		get {
			DateTime tomorrow = ServerNowTime.Date.AddDays (1);
			return (int)Common.DateTimeToGreenwichTimestampToDouble(tomorrow, ServerDateTime);
		}
	}

	public int time {
		get {
			return (int)preciseTime;
		}
	}

	public double preciseTime {
		get {
			return Common.DateTimeToGreenwichTimestampToDouble(NowTime, UnixDateTime);
		}
	}

	const int _zeroTimeSensitivity = 2;

	~NTPManger()
	{
		FairyGUI.Timers.inst.Remove(CheckZeroTime);
	}

	void CheckZeroTime(System.Object param)
	{
		// Waits until time passes the stored midnight by more than two seconds. With midnight at
		// T, the notification fires on the first tick where time is at least T+3.
		if (_zeroTimeStamp + _zeroTimeSensitivity >= time)
		{
			return;
		}
		GameLib.NotificationCenter.NotificationCenter.Default.Post(NTPNotification.PassZeroTime, null, null, false);
		ResetZeroTime();
	}

	void ResetZeroTime()
	{
		// Turning the timer off and then on removes it, recomputes _zeroTimeStamp for the next
		// midnight, and adds it again. Setting true alone would return early.
		hasRegisterTimer = false;
		hasRegisterTimer = true;
	}


	bool _hasRegisterTimer = false;
	protected bool hasRegisterTimer {
		get {
			return _hasRegisterTimer;
		}

		set {
			if (_hasRegisterTimer == value)
			{
				return ;
			}
			_hasRegisterTimer = value;
			if (_hasRegisterTimer)
			{
				_zeroTimeStamp = ZeroTimeStamp;
				// Fires every 1 second. In FairyGUI a repeat count of 0 means the timer repeats
				// until it is removed.
				FairyGUI.Timers.inst.Add(1,0, CheckZeroTime);
			}
			else
			{
				FairyGUI.Timers.inst.Remove(CheckZeroTime);
			}
		}
	}

	void SetStep (NTPMangerStep step)
	{
		_step = step;
		switch (_step) {
		case NTPMangerStep.StepNone:
			break;
		case NTPMangerStep.StepCheckTime:
			break;
		default:
			break;
		}
	}

	public static NTPManger Instance
    {
        get
        {
            return _instance;
        }
    }

	private NTPManger() {
	}

	string GetOpenDeviceTime()
	{
		return "0";
	}
		

	public void CheckTime () {
		SetStep (NTPMangerStep.StepCheckTime);
	}
}
