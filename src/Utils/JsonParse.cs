/*
 * Converts between JSON text and plain .NET values with System.Text.Json. Reading copies a
 * JsonDocument recursively through ToPlainValue, so results hold no JSON types. Writing walks the
 * value recursively through WriteValue into a UTF-8 memory stream. The only shared state is the
 * read-only writer options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// JSON text to plain .NET values and back. Parsed objects become Dictionary&lt;string, object&gt;,
/// arrays List&lt;object&gt;, integers long (double when too large), other numbers double.
/// </summary>
public static class JsonParse
{
    private static readonly JsonWriterOptions WriterOptions = new JsonWriterOptions
    {
        // Keeps non-ASCII text (player names, Chinese keys) readable instead of \uXXXX escapes.
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    /// <summary>
    /// Returns the JSON text of dictionaries, lists, strings, numbers, enums (as numbers) and bools.
    /// </summary>
    public static string SerializeObject(object value)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, WriterOptions))
            {
                WriteValue(writer, value);
            }
            // The inner using has disposed, and so flushed, the writer. GetBuffer returns the
            // whole backing array, which can be longer than the data, so only Length bytes are
            // decoded.
            return Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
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
            // The document is disposed on leaving, so ToPlainValue copies every value into new
            // objects before then.
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                object result = ToPlainValue(document.RootElement);
                // The test is on the plain value: DeserializeObject<int>("5") gives 0, since
                // numbers come back as long, and asking for Dictionary<string, object> on "[1]"
                // gives null.
                if (result is T typed)
                {
                    return typed;
                }
                return default(T);
            }
        }
        catch (Exception)
        {
            // Malformed text and any other exception end here, so callers cannot tell invalid JSON
            // from a type mismatch.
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
                // 42 gives 42L and 2.5 gives 2.5; 9223372036854775808 doesn't fit a long and
                // becomes a double, losing exact digits.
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

    /// <summary>
    /// String must come before IEnumerable, since a string is a sequence of chars. IDictionary must
    /// come before it too, or dictionaries would be written as arrays of entries.
    /// </summary>
    private static void WriteValue(Utf8JsonWriter writer, object value)
    {
        switch (value)
        {
            case null:
                writer.WriteNullValue();
                return;
            case string s:
                writer.WriteStringValue(s);
                return;
            case bool b:
                writer.WriteBooleanValue(b);
                return;
            case int i:
                writer.WriteNumberValue(i);
                return;
            case long l:
                writer.WriteNumberValue(l);
                return;
            case float f:
                // Here and for double, NaN and infinities make the writer throw.
                writer.WriteNumberValue(f);
                return;
            case double d:
                writer.WriteNumberValue(d);
                return;
            case Enum e:
                // Bool.TRUE is written as 1, not "TRUE".
                writer.WriteNumberValue(Convert.ToInt64(e));
                return;
            case IDictionary dictionary:
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in dictionary)
                {
                    // Keys pass through ToString, so an int key 5 is written as "5" and reads back
                    // as a string key.
                    writer.WritePropertyName(entry.Key.ToString());
                    WriteValue(writer, entry.Value);
                }
                writer.WriteEndObject();
                return;
            case IEnumerable list:
                writer.WriteStartArray();
                foreach (object item in list)
                {
                    WriteValue(writer, item);
                }
                writer.WriteEndArray();
                return;
        }
        // Reached for char, short, decimal or other classes; value is never null here.
        throw new NotSupportedException("JSON of " + value.GetType().Name);
    }
}
