// Stand-in for the outside JSON plug-in that StartControls calls; parsing is handed on to System.Text.Json.
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

public class json
{
	readonly JsonNode node;
	json(JsonNode node) { this.node = node; }

	public static json fromString(string text) { return new json(JsonNode.Parse(text)); }

	/// The elements of the array under key.
	public json[] getArray(string key) { return node[key].AsArray().Select(n => new json(n)).ToArray(); }

	/// The element at index of this array.
	public json _get(int index) { return new json(node.AsArray()[index]); }

	/// The value under key as text, numbers included.
	public string getString(string key) { return Text(node[key]); }

	/// The value under key of another object, as text.
	public string getChildValue(json child, string key) { return child.getString(key); }

	static string Text(JsonNode n)
	{
		if (n == null) return string.Empty;
		return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
	}
}
