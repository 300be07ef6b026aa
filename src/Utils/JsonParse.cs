using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// JSON text to plain .NET values and back. Parsed objects become Dictionary&lt;string, object&gt;,
/// arrays List&lt;object&gt;, integers long (double when too large), other numbers double.
/// </summary>
public static class JsonParse
{
    private const int MaxDepth = 256;

    private static readonly JsonWriterOptions WriterOptions = new JsonWriterOptions
    {
        // Keeps non-ASCII text (player names, Chinese keys) readable instead of \uXXXX escapes.
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        Indented = false,
        SkipValidation = false,
        MaxDepth = MaxDepth + 8
    };

    private static readonly JsonDocumentOptions DocumentOptions = new JsonDocumentOptions
    {
        MaxDepth = MaxDepth
    };

    /// <summary>
    /// Returns the JSON text of the value, or null when it cannot be serialized.
    /// </summary>
    public static string SerializeObject(object value)
    {
        try
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, WriterOptions))
                {
                    HashSet<object> visiting = new HashSet<object>(ReferenceEqualityComparer.Instance);
                    WriteValue(writer, value, visiting, 0);
                }
                return Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Parses JSON text. Null, empty or invalid text, or a result that is not a T, gives default(T).
    /// </summary>
    public static T DeserializeObject<T>(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return default(T);
        }
        try
        {
            using (JsonDocument document = JsonDocument.Parse(json, DocumentOptions))
            {
                object result = ToPlainValue(document.RootElement);
                if (result is T typed)
                {
                    return typed;
                }
                return default(T);
            }
        }
        catch (Exception)
        {
            return default(T);
        }
    }

    private static object ToPlainValue(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    // A repeated key keeps its last value.
                    dict[property.Name] = ToPlainValue(property.Value);
                }
                return dict;
            }
            case JsonValueKind.Array:
            {
                List<object> list = new List<object>(element.GetArrayLength());
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(ToPlainValue(item));
                }
                return list;
            }
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
            {
                long longValue;
                if (element.TryGetInt64(out longValue))
                {
                    return longValue;
                }
                return element.GetDouble();
            }
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }

    private static void WriteValue(Utf8JsonWriter writer, object value, HashSet<object> visiting, int depth)
    {
        if (value == null || value is DBNull)
        {
            writer.WriteNullValue();
            return;
        }
        if (depth > MaxDepth)
        {
            throw new InvalidOperationException("JSON nesting too deep");
        }

        switch (value)
        {
            case string s:
                writer.WriteStringValue(s);
                return;
            case bool b:
                writer.WriteBooleanValue(b);
                return;
            case char c:
                writer.WriteStringValue(c.ToString());
                return;
            case Enum e:
                WriteEnum(writer, e);
                return;
            case int i:
                writer.WriteNumberValue(i);
                return;
            case long l:
                writer.WriteNumberValue(l);
                return;
            case short sh:
                writer.WriteNumberValue(sh);
                return;
            case sbyte sb:
                writer.WriteNumberValue(sb);
                return;
            case byte by:
                writer.WriteNumberValue(by);
                return;
            case ushort us:
                writer.WriteNumberValue(us);
                return;
            case uint ui:
                writer.WriteNumberValue(ui);
                return;
            case ulong ul:
                writer.WriteNumberValue(ul);
                return;
            case float f:
                if (float.IsNaN(f) || float.IsInfinity(f))
                {
                    writer.WriteNullValue();
                }
                else
                {
                    writer.WriteNumberValue(f);
                }
                return;
            case double d:
                if (double.IsNaN(d) || double.IsInfinity(d))
                {
                    writer.WriteNullValue();
                }
                else
                {
                    writer.WriteNumberValue(d);
                }
                return;
            case decimal m:
                writer.WriteNumberValue(m);
                return;
            case DateTime dt:
                writer.WriteStringValue(dt.ToString("o", CultureInfo.InvariantCulture));
                return;
            case DateTimeOffset dto:
                writer.WriteStringValue(dto.ToString("o", CultureInfo.InvariantCulture));
                return;
            case Guid g:
                writer.WriteStringValue(g.ToString());
                return;
            case TimeSpan ts:
                writer.WriteStringValue(ts.ToString("c", CultureInfo.InvariantCulture));
                return;
        }

        Type type = value.GetType();
        bool isReference = !type.IsValueType;
        if (isReference && !visiting.Add(value))
        {
            // A reference cycle is cut by writing null where the value repeats.
            writer.WriteNullValue();
            return;
        }
        try
        {
            if (value is IDictionary dictionary)
            {
                writer.WriteStartObject();
                IDictionaryEnumerator entries = dictionary.GetEnumerator();
                while (entries.MoveNext())
                {
                    writer.WritePropertyName(KeyToString(entries.Key));
                    WriteValue(writer, entries.Value, visiting, depth + 1);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable enumerable)
            {
                Type pairType = FindKeyValuePairType(type);
                if (pairType != null)
                {
                    WritePairs(writer, enumerable, pairType, visiting, depth);
                }
                else
                {
                    writer.WriteStartArray();
                    foreach (object item in enumerable)
                    {
                        WriteValue(writer, item, visiting, depth + 1);
                    }
                    writer.WriteEndArray();
                }
            }
            else
            {
                WriteMembers(writer, value, type, visiting, depth);
            }
        }
        finally
        {
            if (isReference)
            {
                visiting.Remove(value);
            }
        }
    }

    private static void WriteEnum(Utf8JsonWriter writer, Enum value)
    {
        Type underlying = Enum.GetUnderlyingType(value.GetType());
        if (underlying == typeof(ulong))
        {
            writer.WriteNumberValue(Convert.ToUInt64(value, CultureInfo.InvariantCulture));
        }
        else
        {
            writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }
    }

    private static string KeyToString(object key)
    {
        if (key == null)
        {
            return string.Empty;
        }
        if (key is Enum e)
        {
            // Enum keys are written as numbers, the same as enum values.
            return Convert.ToInt64(e, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        if (key is IFormattable formattable)
        {
            return formattable.ToString(null, CultureInfo.InvariantCulture);
        }
        return key.ToString();
    }

    // Generic dictionaries that do not implement the non-generic IDictionary are still written as
    // objects, when they enumerate KeyValuePair<K, V>.
    private static Type FindKeyValuePairType(Type type)
    {
        foreach (Type face in type.GetInterfaces())
        {
            if (!face.IsGenericType)
            {
                continue;
            }
            Type definition = face.GetGenericTypeDefinition();
            if (definition == typeof(IDictionary<,>) || definition == typeof(IReadOnlyDictionary<,>))
            {
                Type[] args = face.GetGenericArguments();
                return typeof(KeyValuePair<,>).MakeGenericType(args);
            }
        }
        return null;
    }

    private static void WritePairs(Utf8JsonWriter writer, IEnumerable pairs, Type pairType, HashSet<object> visiting, int depth)
    {
        PropertyInfo keyProperty = pairType.GetProperty("Key");
        PropertyInfo valueProperty = pairType.GetProperty("Value");
        writer.WriteStartObject();
        foreach (object pair in pairs)
        {
            writer.WritePropertyName(KeyToString(keyProperty.GetValue(pair)));
            WriteValue(writer, valueProperty.GetValue(pair), visiting, depth + 1);
        }
        writer.WriteEndObject();
    }

    private static void WriteMembers(Utf8JsonWriter writer, object value, Type type, HashSet<object> visiting, int depth)
    {
        writer.WriteStartObject();
        foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!property.CanRead || property.GetIndexParameters().Length > 0 || property.GetMethod == null || !property.GetMethod.IsPublic)
            {
                continue;
            }
            object memberValue;
            try
            {
                memberValue = property.GetValue(value);
            }
            catch (Exception)
            {
                // A getter that throws leaves its property out.
                continue;
            }
            writer.WritePropertyName(property.Name);
            WriteValue(writer, memberValue, visiting, depth + 1);
        }
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            writer.WritePropertyName(field.Name);
            WriteValue(writer, field.GetValue(value), visiting, depth + 1);
        }
        writer.WriteEndObject();
    }
}
