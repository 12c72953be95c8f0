// Stand-in for the JSONObject plug-in: no registry serves it, so this small replacement hands the
// parsing on to System.Text.Json and keeps the tree in the fields the game reads.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL, BAKED }

	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	public float n;
	public bool b;

	public JSONObject() { }

	public JSONObject(string json)
	{
		try
		{
			using (var doc = JsonDocument.Parse(json ?? "")) Fill(doc.RootElement);
		}
		catch (JsonException) { type = Type.NULL; }
	}

	JSONObject(JsonElement e) { Fill(e); }

	void Fill(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (var p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				foreach (var item in e.EnumerateArray()) list.Add(new JSONObject(item));
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = (float) e.GetDouble(); break;
			case JsonValueKind.True: type = Type.BOOL; b = true; break;
			case JsonValueKind.False: type = Type.BOOL; b = false; break;
			default: type = Type.NULL; break;
		}
	}

	public override string ToString()
	{
		switch (type)
		{
			case Type.OBJECT:
				var parts = new List<string>();
				for (int i = 0; i < list.Count; i++) parts.Add(JsonSerializer.Serialize(keys[i]) + ":" + list[i]);
				return "{" + string.Join(",", parts) + "}";
			case Type.ARRAY: return "[" + string.Join(",", list) + "]";
			case Type.STRING: return JsonSerializer.Serialize(str);
			case Type.NUMBER: return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
			case Type.BOOL: return b ? "true" : "false";
			// Nothing in this stub sets BAKED, and a BAKED object prints as null here, unlike the
			// plug-in, which writes its str as it stands.
			default: return "null";
		}
	}
}
