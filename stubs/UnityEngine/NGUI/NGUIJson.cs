// Stand-in for NGUI's NGUIJson: JSON text to and from Hashtable (objects), ArrayList (arrays),
// double (numbers), string, bool and null.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

public class NGUIJson
{
	public static object jsonDecode(string json)
	{
		if (string.IsNullOrEmpty(json)) return null;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return Convert(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	public static string jsonEncode(object json)
	{
		StringBuilder builder = new StringBuilder();
		Write(json, builder);
		return builder.ToString();
	}

	static object Convert(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}

	static void Write(object value, StringBuilder b)
	{
		if (value == null) { b.Append("null"); return; }
		if (value is string s) { b.Append(JsonSerializer.Serialize(s)); return; }
		if (value is bool flag) { b.Append(flag ? "true" : "false"); return; }
		if (value is IDictionary dict)
		{
			b.Append('{');
			bool first = true;
			foreach (DictionaryEntry entry in dict)
			{
				if (!first) b.Append(',');
				first = false;
				b.Append(JsonSerializer.Serialize(entry.Key.ToString())).Append(':');
				Write(entry.Value, b);
			}
			b.Append('}');
			return;
		}
		if (value is IEnumerable items)
		{
			b.Append('[');
			bool first = true;
			foreach (object item in items)
			{
				if (!first) b.Append(',');
				first = false;
				Write(item, b);
			}
			b.Append(']');
			return;
		}
		if (value is IConvertible c && !(value is char))
		{
			b.Append(System.Convert.ToDouble(c, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
			return;
		}
		b.Append(JsonSerializer.Serialize(value.ToString()));
	}
}
