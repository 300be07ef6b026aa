using System;

/// <summary>
/// Long-valued counterparts of the float rounding helpers.
/// </summary>
public static class Mathl
{
    /// <summary>
    /// True for 0 and for values too small to tell from 0.
    /// </summary>
    public static bool isZero(this float value)
    {
        return Math.Abs(value) < float.Epsilon;
    }

    /// <summary>
    /// The smallest long not below value. NaN gives 0; values beyond the long range are clamped.
    /// </summary>
    public static long CeilToLong(double value)
    {
        if (double.IsNaN(value))
        {
            return 0;
        }
        double ceiling = Math.Ceiling(value);
        // 2^63 is the first double above long.MaxValue.
        if (ceiling >= 9223372036854775808.0)
        {
            return long.MaxValue;
        }
        if (ceiling <= -9223372036854775808.0)
        {
            return long.MinValue;
        }
        return (long)ceiling;
    }
}
