using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Null-safe typed reads from dictionaries and lists. Every read accepts a null receiver or a
/// missing key and then gives the default. The generic arguments are the receiver's key and value
/// types, so Dictionary&lt;string, object&gt;, Dictionary&lt;int, T&gt; and protobuf MapField&lt;K, V&gt;
/// all work.
/// </summary>
public static class DictionaryConvert
{
    public static bool isEmpty<K, V>(this IDictionary<K, V> dict)
    {
        return dict == null || dict.Count == 0;
    }

    public static bool containsKey<K, V>(this IDictionary<K, V> dict, K key)
    {
        if (dict == null || key == null)
        {
            return false;
        }
        return dict.ContainsKey(key);
    }

    /// <summary>
    /// Copies every entry of source into dict; keys already present take the source value.
    /// </summary>
    public static void addEntriesFromDictionary<K, V>(this IDictionary<K, V> dict, IDictionary<K, V> source)
    {
        if (dict == null || source == null || ReferenceEquals(dict, source))
        {
            return;
        }
        foreach (KeyValuePair<K, V> pair in source)
        {
            dict[pair.Key] = pair.Value;
        }
    }

    /// <summary>
    /// The stored value, or the default when the receiver is null or the key is missing.
    /// </summary>
    public static V objectValue<K, V>(this IDictionary<K, V> dict, K key, V defaultValue = default(V))
    {
        V value;
        if (TryGet(dict, key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    /// <summary>
    /// The element at index, or the default when the list is null or the index is out of range.
    /// </summary>
    public static T objectValue<T>(this IList<T> list, int index, T defaultValue = default(T))
    {
        if (list == null || index < 0 || index >= list.Count)
        {
            return defaultValue;
        }
        return list[index];
    }

    public static string stringValue<K, V>(this IDictionary<K, V> dict, K key, string defaultValue = null)
    {
        V value;
        if (TryGet(dict, key, out value))
        {
            return ObjectConvert.toString(value, defaultValue);
        }
        return defaultValue;
    }

    public static int intValue<K, V>(this IDictionary<K, V> dict, K key, int defaultValue = 0)
    {
        V value;
        if (TryGet(dict, key, out value))
        {
            return ObjectConvert.toInt(value, defaultValue);
        }
        return defaultValue;
    }

    public static float floatValue<K, V>(this IDictionary<K, V> dict, K key, float defaultValue = 0f)
    {
        V value;
        double number;
        if (TryGet(dict, key, out value) && ObjectConvert.TryGetDouble(value, out number))
        {
            return (float)number;
        }
        return defaultValue;
    }

    public static bool boolValue<K, V>(this IDictionary<K, V> dict, K key, bool defaultValue = false)
    {
        V value;
        if (TryGet(dict, key, out value))
        {
            return ObjectConvert.toBool(value, defaultValue);
        }
        return defaultValue;
    }

    /// <summary>
    /// The nested dictionary itself (not a copy) when it is a Dictionary&lt;string, object&gt;, so
    /// writes to it reach the parent.
    /// </summary>
    public static Dictionary<string, object> dictionaryValue<K, V>(this IDictionary<K, V> dict, K key, Dictionary<string, object> defaultValue = null)
    {
        V value;
        if (!TryGet(dict, key, out value))
        {
            return defaultValue;
        }
        object nested = value;
        if (nested is Dictionary<string, object> same)
        {
            return same;
        }
        return defaultValue;
    }

    /// <summary>
    /// The nested value as a Dictionary&lt;K, V&gt;: the stored instance when it already is one,
    /// otherwise a new dictionary of the entries whose key and value have the right types.
    /// </summary>
    public static Dictionary<K, V> dictValueForKey<K, V>(this IDictionary<K, V> dict, K key, Dictionary<K, V> defaultValue = null)
    {
        V value;
        if (!TryGet(dict, key, out value))
        {
            return defaultValue;
        }
        object nested = value;
        if (nested is Dictionary<K, V> same)
        {
            return same;
        }
        if (nested is IDictionary<K, V> generic)
        {
            return new Dictionary<K, V>(generic);
        }
        if (nested is IDictionary other)
        {
            Dictionary<K, V> result = new Dictionary<K, V>(other.Count);
            IDictionaryEnumerator entries = other.GetEnumerator();
            while (entries.MoveNext())
            {
                if (entries.Key is K typedKey && (entries.Value is V || entries.Value == null && default(V) == null))
                {
                    result[typedKey] = (V)entries.Value;
                }
            }
            return result;
        }
        return defaultValue;
    }

    /// <summary>
    /// The nested list itself when it is a List&lt;object&gt;, or a new list of any other sequence.
    /// A missing key or a non-list value gives an empty list, so the result can be iterated.
    /// </summary>
    public static List<object> listValueForKey<K, V>(this IDictionary<K, V> dict, K key)
    {
        V value;
        if (TryGet(dict, key, out value))
        {
            object nested = value;
            if (nested is List<object> same)
            {
                return same;
            }
            if (nested is IEnumerable sequence && !(nested is string) && !(nested is IDictionary))
            {
                List<object> result = new List<object>();
                foreach (object item in sequence)
                {
                    result.Add(item);
                }
                return result;
            }
        }
        return new List<object>();
    }

    /// <summary>
    /// The values in the dictionary's enumeration order (insertion order for Dictionary without
    /// removals and for MapField).
    /// </summary>
    public static List<V> getValuesList<K, V>(this IDictionary<K, V> dict)
    {
        List<V> list = new List<V>();
        if (dict == null)
        {
            return list;
        }
        foreach (KeyValuePair<K, V> pair in dict)
        {
            list.Add(pair.Value);
        }
        return list;
    }

    /// <summary>
    /// A new list of the sequence's items (for example a protobuf RepeatedField); empty for null.
    /// </summary>
    public static List<T> toList<T>(this IEnumerable<T> source)
    {
        if (source == null)
        {
            return new List<T>();
        }
        return new List<T>(source);
    }

    private static bool TryGet<K, V>(IDictionary<K, V> dict, K key, out V value)
    {
        value = default(V);
        if (dict == null || key == null)
        {
            return false;
        }
        try
        {
            return dict.TryGetValue(key, out value);
        }
        catch (Exception)
        {
            value = default(V);
            return false;
        }
    }
}
