/// <summary>
/// Steps of NTPManger: none, then checking the time.
/// </summary>
public enum NTPMangerStep
{
	StepNone,
	StepCheckTime,
}
