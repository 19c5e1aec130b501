using System.Collections.Generic;

/// <summary>
/// A JSON object as JSONConvert.DeserializeObject gives it: member name -> value, where a value is
/// a string, int, long, double, bool, a nested JSONObject, a List&lt;object&gt; or null. Reading a
/// member the object does not have gives null.
/// </summary>
public class JSONObject : Dictionary<string, object>
{
    public new object this[string key]
    {
        get
        {
            object value;
            if (TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
        set
        {
            base[key] = value;
        }
    }
}
