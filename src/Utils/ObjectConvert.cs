using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Lenient conversions of loosely typed values (JSON gives long, double, string, bool,
/// Dictionary&lt;string, object&gt; and List&lt;object&gt;; game code adds int, float and enums). A null
/// or unconvertible value gives the default.
/// </summary>
public static class ObjectConvert
{
    /// <summary>
    /// True for null, and for objects that compare equal to null, such as destroyed Unity objects.
    /// </summary>
    public static bool isNull(this object obj)
    {
        return obj == null || obj.Equals(null);
    }

    /// <summary>
    /// Text of the value, with numbers in invariant culture; the default when the value is null.
    /// </summary>
    public static string toString(this object obj, string defaultValue = null)
    {
        if (obj == null)
        {
            return defaultValue;
        }
        if (obj is bool b)
        {
            return b ? "true" : "false";
        }
        return obj is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : obj.ToString();
    }

    /// <summary>
    /// Numbers, enums, bools (1 or 0) and numeric strings such as "12" or "12.0"; fractions are cut toward zero.
    /// </summary>
    public static int toInt(this object obj, int defaultValue = 0)
    {
        double number;
        return TryGetDouble(obj, out number) ? (int)number : defaultValue;
    }

    /// <summary>
    /// Bools as they are, numbers as non-zero, strings "true"/"false" (any case) or numeric strings.
    /// </summary>
    public static bool toBool(this object obj, bool defaultValue = false)
    {
        bool parsed;
        if (obj is string s && bool.TryParse(s.Trim(), out parsed))
        {
            return parsed;
        }
        double number;
        return obj is bool b ? b : TryGetDouble(obj, out number) ? number != 0 : defaultValue;
    }

    /// <summary>
    /// A shallow copy of a Dictionary&lt;string, object&gt;, so setting keys on the result leaves the
    /// source unchanged.
    /// </summary>
    public static Dictionary<string, object> toDictionary(this object obj, Dictionary<string, object> defaultValue = null)
    {
        return obj is Dictionary<string, object> dict ? new Dictionary<string, object>(dict) : defaultValue;
    }

    internal static bool TryGetLong(object obj, out long result)
    {
        if (obj is long l)
        {
            result = l;
            return true;
        }
        double number;
        bool converted = TryGetDouble(obj, out number);
        result = (long)number;
        return converted;
    }

    internal static bool TryGetDouble(object obj, out double result)
    {
        result = 0;
        switch (obj)
        {
            case double d:
                result = d;
                return true;
            case float f:
                result = f;
                return true;
            case long l:
                result = l;
                return true;
            case int i:
                result = i;
                return true;
            case bool b:
                result = b ? 1 : 0;
                return true;
            case Enum e:
                result = Convert.ToDouble(e);
                return true;
            case string s:
                return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }
        return false;
    }
}
