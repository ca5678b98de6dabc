// Stand-in for the JSONObject library: the members the scripts call, parsing handed to System.Text.Json.
using System.Text.Json;

public class JSONObject
{
	JsonElement m_Root;

	public JSONObject(string text)
	{
		try { m_Root = JsonDocument.Parse(text).RootElement; }
		catch (JsonException) { }
	}

	bool Field(string name, JsonValueKind kind, out JsonElement value)
	{
		value = default(JsonElement);
		return m_Root.ValueKind == JsonValueKind.Object && m_Root.TryGetProperty(name, out value) && (value.ValueKind == kind || kind == JsonValueKind.True && value.ValueKind == JsonValueKind.False);
	}

	public bool GetField(ref string field, string name)
	{
		JsonElement value;
		if (!Field(name, JsonValueKind.String, out value)) return false;
		field = value.GetString();
		return true;
	}

	public bool GetField(ref bool field, string name)
	{
		JsonElement value;
		if (!Field(name, JsonValueKind.True, out value)) return false;
		field = value.GetBoolean();
		return true;
	}
}
