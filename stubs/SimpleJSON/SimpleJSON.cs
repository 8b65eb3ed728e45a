// Stands in for the SimpleJSON parser: JSON.Parse gives a JSONNode over System.Text.Json's document. A missing key
// or index gives a node that equals null and reads as "" or 0, as SimpleJSON's does.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse (string text) { return new JSONNode (JsonDocument.Parse (text).RootElement); }
	}

	public class JSONNode
	{
		readonly JsonElement? element;

		internal JSONNode (JsonElement? element) { this.element = element; }

		bool IsMissing { get { return element == null || element.Value.ValueKind == JsonValueKind.Null || element.Value.ValueKind == JsonValueKind.Undefined; } }

		/// <summary>
		/// These indexers only read here; SimpleJSON's indexers also take assignment, which sets
		/// values and creates missing nodes.
		/// </summary>
		public JSONNode this [string key] {
			get {
				if (element?.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty (key, out JsonElement child))
					return new JSONNode (child);
				return new JSONNode (null);
			}
		}

		public JSONNode this [int index] {
			get {
				if (element?.ValueKind == JsonValueKind.Array && index >= 0 && index < element.Value.GetArrayLength ())
					return new JSONNode (element.Value [index]);
				return new JSONNode (null);
			}
		}

		public int Count {
			get {
				switch (element?.ValueKind) {
				case JsonValueKind.Array:
					return element.Value.GetArrayLength ();
				case JsonValueKind.Object:
					int n = 0;
					foreach (JsonProperty p in element.Value.EnumerateObject ())
						n++;
					return n;
				default:
					return 0;
				}
			}
		}

		public string Value {
			get {
				if (IsMissing)
					return "";
				return element.Value.ValueKind == JsonValueKind.String ? element.Value.GetString () : element.Value.GetRawText ();
			}
		}

		public int AsInt { get { return (int)AsDouble; } }
		public float AsFloat { get { return (float)AsDouble; } }
		public bool AsBool { get { return bool.TryParse (Value, out bool v) ? v : !string.IsNullOrEmpty (Value) && Value != "0"; } }

		double AsDouble { get { return double.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0; } }

		public override string ToString () { return IsMissing ? "" : element.Value.GetRawText (); }

		public static implicit operator string (JSONNode node) { return node == null ? null : node.Value; }

		public static bool operator == (JSONNode a, object b)
		{
			if (b == null)
				return ReferenceEquals (a, null) || a.IsMissing;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (JSONNode a, object b) { return !(a == b); }

		public override bool Equals (object obj) { return this == obj; }
		public override int GetHashCode () { return base.GetHashCode (); }
	}
}
