// Stands in for the MiniJSON parser: jsonDecode gives Hashtable for objects, ArrayList for arrays, string, double,
// bool or null, read with System.Text.Json; null where the text is not JSON.
using System.Collections;
using System.Text.Json;

public static class MiniJSON
{
	public static object jsonDecode (string json)
	{
		try {
			using (JsonDocument document = JsonDocument.Parse (json))
				return Convert (document.RootElement);
		} catch (JsonException) {
			return null;
		}
	}

	static object Convert (JsonElement e)
	{
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			var table = new Hashtable ();
			foreach (JsonProperty p in e.EnumerateObject ())
				table [p.Name] = Convert (p.Value);
			return table;
		case JsonValueKind.Array:
			var list = new ArrayList ();
			foreach (JsonElement item in e.EnumerateArray ())
				list.Add (Convert (item));
			return list;
		case JsonValueKind.String:
			return e.GetString ();
		case JsonValueKind.Number:
			return e.GetDouble ();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
