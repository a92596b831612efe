// Stand-in for the SimpleJSON library: a JSON tree (JSONNode, JSONClass for objects, JSONArray for
// arrays, JSONData for values) with the members the game calls. Parse hands on to System.Text.Json;
// SaveToBase64 is the Base64 of the JSON text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

public class JSONNode
{
	/// <summary>
	/// A key or index that is not there reads as an empty value; setting that value adds it to the
	/// object it was asked of.
	/// </summary>
	public virtual JSONNode this[string key] { get { return new JSONData(null); } set { } }
	public virtual JSONNode this[int index] { get { return new JSONData(null); } }
	public virtual string Value { get { return ""; } internal set { } }
	public virtual int Count { get { return 0; } }
	internal virtual void Add(string key, JSONNode item) { }
	public void Add(JSONNode item) { Add(null, item); }

	public int AsInt
	{
		// Text that is not a whole number falls back to the float value cut toward zero, so "2.7"
		// gives 2 here, where the real library returns 0.
		get { int v; if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v; return (int)AsFloat; }
		set { Value = value.ToString(CultureInfo.InvariantCulture); }
	}

	public float AsFloat
	{
		get { float v; float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; }
	}

	public bool AsBool
	{
		// Text that is not "true" or "false" counts as true when it reads as a non-zero number, so
		// "abc" gives false here, where the real library returns true for any non-empty text.
		get { bool v; if (bool.TryParse(Value, out v)) return v; return AsInt != 0; }
		set { Value = value ? "true" : "false"; }
	}

	public static implicit operator JSONNode(string s) { return new JSONData(s); }

	internal virtual void Write(StringBuilder sb) { sb.Append("null"); }

	public string SaveToBase64()
	{
		StringBuilder sb = new StringBuilder();
		Write(sb);
		// Unlike the real SimpleJSON, which writes its own binary format before Base64 encoding,
		// this stub encodes JSON text, so data saved by the library cannot be read back here, nor
		// the other way round.
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(sb.ToString()));
	}

	public static JSONNode LoadFromBase64(string base64)
	{
		return Parse(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
	}

	public static JSONNode Parse(string json)
	{
		// Malformed text throws a JsonException from System.Text.Json here, where the real
		// library's own parser is lenient.
		using (JsonDocument doc = JsonDocument.Parse(json))
			return FromElement(doc.RootElement);
	}

	static JSONNode FromElement(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				JSONClass c = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject())
					c.Add(p.Name, FromElement(p.Value));
				return c;
			case JsonValueKind.Array:
				JSONArray a = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					a.Add(FromElement(item));
				return a;
			case JsonValueKind.String:
				return new JSONData(e.GetString());
			case JsonValueKind.Null:
				return new JSONData(null);
			default:
				return new JSONData(e.GetRawText());
		}
	}
}

class JSONData : JSONNode
{
	string value;
	JSONNode owner;
	string ownerKey;

	public JSONData(string value) { this.value = value; }

	internal JSONData(JSONNode owner, string ownerKey)
	{
		this.owner = owner;
		this.ownerKey = ownerKey;
	}

	public override string Value
	{
		get { return value ?? ""; }
		internal set
		{
			this.value = value;
			if (owner != null)
			{
				owner.Add(ownerKey, this);
				owner = null;
			}
		}
	}

	internal override void Write(StringBuilder sb)
	{
		if (value == null)
			sb.Append("null");
		else
			sb.Append(JsonSerializer.Serialize(value));
	}
}

public class JSONClass : JSONNode
{
	List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

	public override JSONNode this[string key]
	{
		get
		{
			int i = IndexOf(key);
			return i >= 0 ? items[i].Value : new JSONData(this, key);
		}
		set { Add(key, value); }
	}

	public override int Count { get { return items.Count; } }

	/// <summary>
	/// Sets the key's value (replacing one already there); a null key adds under a new unique key.
	/// </summary>
	internal override void Add(string key, JSONNode item)
	{
		if (key == null)
			key = Guid.NewGuid().ToString();
		int i = IndexOf(key);
		if (i >= 0)
			items[i] = new KeyValuePair<string, JSONNode>(key, item);
		else
			items.Add(new KeyValuePair<string, JSONNode>(key, item));
	}

	int IndexOf(string key)
	{
		for (int i = 0; i < items.Count; i++)
			if (items[i].Key == key)
				return i;
		return -1;
	}

	internal override void Write(StringBuilder sb)
	{
		sb.Append('{');
		for (int i = 0; i < items.Count; i++)
		{
			if (i > 0)
				sb.Append(',');
			sb.Append(JsonSerializer.Serialize(items[i].Key)).Append(':');
			items[i].Value.Write(sb);
		}
		sb.Append('}');
	}
}

public class JSONArray : JSONNode
{
	List<JSONNode> items = new List<JSONNode>();

	public override JSONNode this[int index]
	{
		get { return index >= 0 && index < items.Count ? items[index] : new JSONData(null); }
	}

	public override int Count { get { return items.Count; } }

	internal override void Add(string key, JSONNode item) { items.Add(item); }

	internal override void Write(StringBuilder sb)
	{
		sb.Append('[');
		for (int i = 0; i < items.Count; i++)
		{
			if (i > 0)
				sb.Append(',');
			items[i].Write(sb);
		}
		sb.Append(']');
	}
}
