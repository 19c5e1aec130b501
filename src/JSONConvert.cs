/*
 * Turns JSON text into plain .NET values. DeserializeObject parses the text with LitJson's
 * JsonMapper, then ToValue walks the JsonData tree recursively: objects become JSONObject, arrays
 * become List<object>, and scalars become string, int, long, double or bool. Empty text, a
 * JsonException or a root that is not an object all give null.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Reads JSON text into JSONObject values (parsed with LitJson).
/// </summary>
public class JSONConvert
{
    /// <summary>
    /// The object the text holds; null when the text is not a JSON object.
    /// </summary>
    public static JSONObject DeserializeObject(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        JsonData data;
        try
        {
            data = JsonMapper.ToObject(text);
        }
        catch (JsonException)
        {
            return null;
        }
        // The "as" cast makes a root array or scalar, such as "[1,2]", come out as null.
        return ToValue(data) as JSONObject;
    }

    private static object ToValue(JsonData data)
    {
        if (data == null)
        {
            return null;
        }
        if (data.IsObject)
        {
            JSONObject obj = new JSONObject();
            foreach (string key in data.Keys)
            {
                obj[key] = ToValue(data[key]);
            }
            return obj;
        }
        if (data.IsArray)
        {
            List<object> list = new List<object>();
            for (int i = 0; i < data.Count; i++)
            {
                list.Add(ToValue(data[i]));
            }
            return list;
        }
        if (data.IsString)
        {
            return (string)data;
        }
        // Int is tested before long and double, so 5 comes out as a boxed int. Callers must cast
        // to the type that matches.
        if (data.IsInt)
        {
            return (int)data;
        }
        if (data.IsLong)
        {
            return (long)data;
        }
        if (data.IsDouble)
        {
            return (double)data;
        }
        if (data.IsBoolean)
        {
            return (bool)data;
        }
        return null;
    }
}
