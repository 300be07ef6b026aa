using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Lenient conversions of loosely typed values (JSON gives long, double, string, bool,
/// Dictionary&lt;string, object&gt; and List&lt;object&gt;). A null or unconvertible value gives the
/// default; nothing here throws.
/// </summary>
public static class ObjectConvert
{
    /// <summary>
    /// True for null, and for objects that compare equal to null, such as destroyed Unity objects.
    /// </summary>
    public static bool isNull(this object obj)
    {
        if (obj == null)
        {
            return true;
        }
        try
        {
            return obj.Equals(null);
        }
        catch (Exception)
        {
            return false;
        }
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
        if (obj is string s)
        {
            return s;
        }
        if (obj is bool b)
        {
            return b ? "true" : "false";
        }
        if (obj is Enum)
        {
            return obj.ToString();
        }
        if (obj is IFormattable formattable)
        {
            return formattable.ToString(null, CultureInfo.InvariantCulture);
        }
        string text = obj.ToString();
        return text ?? defaultValue;
    }

    /// <summary>
    /// Whole numbers, enums, bools (1 or 0) and numeric strings such as "12" or "12.0". Fractions are
    /// cut toward zero; values out of the int range give the default.
    /// </summary>
    public static int toInt(this object obj, int defaultValue = 0)
    {
        long longValue;
        if (TryGetLong(obj, out longValue) && longValue >= int.MinValue && longValue <= int.MaxValue)
        {
            return (int)longValue;
        }
        return defaultValue;
    }

    /// <summary>
    /// Bools as they are, numbers as non-zero, strings "true"/"false" (any case) or numeric strings.
    /// </summary>
    public static bool toBool(this object obj, bool defaultValue = false)
    {
        if (obj == null)
        {
            return defaultValue;
        }
        if (obj is bool b)
        {
            return b;
        }
        if (obj is string s)
        {
            string trimmed = s.Trim();
            bool parsed;
            if (bool.TryParse(trimmed, out parsed))
            {
                return parsed;
            }
            double number;
            if (TryParseDouble(trimmed, out number))
            {
                return number != 0;
            }
            return defaultValue;
        }
        double numeric;
        if (TryGetDouble(obj, out numeric))
        {
            return numeric != 0;
        }
        return defaultValue;
    }

    /// <summary>
    /// A shallow copy of a Dictionary&lt;string, object&gt;, so setting keys on the result leaves the
    /// source unchanged. Other dictionaries are copied with their keys turned into strings.
    /// </summary>
    public static Dictionary<string, object> toDictionary(this object obj, Dictionary<string, object> defaultValue = null)
    {
        if (obj == null)
        {
            return defaultValue;
        }
        if (obj is Dictionary<string, object> dict)
        {
            return new Dictionary<string, object>(dict);
        }
        if (obj is IDictionary<string, object> generic)
        {
            return new Dictionary<string, object>(generic);
        }
        if (obj is IDictionary other)
        {
            Dictionary<string, object> result = new Dictionary<string, object>(other.Count);
            IDictionaryEnumerator entries = other.GetEnumerator();
            while (entries.MoveNext())
            {
                string key = toString(entries.Key);
                if (key != null)
                {
                    result[key] = entries.Value;
                }
            }
            return result;
        }
        return defaultValue;
    }

    internal static bool TryGetLong(object obj, out long result)
    {
        result = 0;
        switch (obj)
        {
            case null:
                return false;
            case long l:
                result = l;
                return true;
            case int i:
                result = i;
                return true;
            case short sh:
                result = sh;
                return true;
            case byte by:
                result = by;
                return true;
            case sbyte sb:
                result = sb;
                return true;
            case ushort us:
                result = us;
                return true;
            case uint ui:
                result = ui;
                return true;
            case ulong ul:
                if (ul > long.MaxValue)
                {
                    return false;
                }
                result = (long)ul;
                return true;
            case bool b:
                result = b ? 1 : 0;
                return true;
            case char c:
                result = c;
                return true;
            case Enum e:
                try
                {
                    result = Convert.ToInt64(e, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            case string s:
            {
                string trimmed = s.Trim();
                if (long.TryParse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                {
                    return true;
                }
                double parsed;
                if (TryParseDouble(trimmed, out parsed))
                {
                    return DoubleToLong(parsed, out result);
                }
                return false;
            }
        }
        double number;
        if (TryGetDouble(obj, out number))
        {
            return DoubleToLong(number, out result);
        }
        return false;
    }

    internal static bool TryGetDouble(object obj, out double result)
    {
        result = 0;
        switch (obj)
        {
            case null:
                return false;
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
            case decimal m:
                result = (double)m;
                return true;
            case string s:
                return TryParseDouble(s.Trim(), out result);
            case bool b:
                result = b ? 1 : 0;
                return true;
            case char c:
                result = c;
                return true;
            case Enum e:
                try
                {
                    result = Convert.ToDouble(Convert.ToInt64(e, CultureInfo.InvariantCulture));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            case IConvertible convertible:
                try
                {
                    result = convertible.ToDouble(CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
        }
        return false;
    }

    private static bool TryParseDouble(string text, out double result)
    {
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
    }

    private static bool DoubleToLong(double value, out long result)
    {
        result = 0;
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return false;
        }
        double truncated = Math.Truncate(value);
        // 2^63 is the first double above long.MaxValue.
        if (truncated < -9223372036854775808.0 || truncated >= 9223372036854775808.0)
        {
            return false;
        }
        result = (long)truncated;
        return true;
    }
}
