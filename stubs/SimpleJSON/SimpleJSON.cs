// Stand-in for the SimpleJSON library: JSON values (JSONData), objects (JSONClass) and arrays
// (JSONArray) with typed readers, written and parsed as real JSON (parsing through System.Text.Json).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>A JSON value of any kind. Readers on a node that does not hold that kind give the default.</summary>
	public abstract class JSONNode
	{
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public virtual JSONNode this[int index] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }

		public virtual void Add(string key, JSONNode item) { }
		public void Add(JSONNode item) { Add("", item); }
		public virtual JSONNode Remove(string key) { return null; }

		public virtual int AsInt
		{
			get
			{
				double d;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (int)d;
				return 0;
			}
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}

		public virtual bool AsBool
		{
			get
			{
				bool b;
				if (bool.TryParse(Value, out b)) return b;
				// Text that is neither true nor false counts as true when it is non-empty, except
				// "0", which gives false here; SimpleJSON's own reader treats any non-empty text,
				// "0" included, as true.
				return !string.IsNullOrEmpty(Value) && Value != "0";
			}
			set { Value = value ? "true" : "false"; }
		}

		/// <summary>Writes the node as JSON text.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal abstract void Write(StringBuilder sb);

		/// <summary>Reads JSON text into nodes. Numbers and booleans keep their kind.</summary>
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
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
				case JsonValueKind.Number:
					return new JSONData(e.GetRawText(), JSONData.Kind.Number);
				case JsonValueKind.True:
					return new JSONData(true);
				case JsonValueKind.False:
					return new JSONData(false);
				case JsonValueKind.Null:
					return new JSONData("", JSONData.Kind.Null);
				default:
					return new JSONData(e.GetString());
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char ch in s ?? "")
			{
				switch (ch)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (ch < ' ') sb.Append("\\u").Append(((int)ch).ToString("x4"));
						else sb.Append(ch);
						break;
				}
			}
			sb.Append('"');
		}
	}

	/// <summary>A single value: text, number or boolean, kept as its text.</summary>
	public class JSONData : JSONNode
	{
		internal enum Kind { String, Number, Bool, Null }

		string data;
		Kind kind;

		public JSONData(string aData) { data = aData; kind = Kind.String; }
		public JSONData(int aData) { data = aData.ToString(CultureInfo.InvariantCulture); kind = Kind.Number; }
		public JSONData(bool aData) { data = aData ? "true" : "false"; kind = Kind.Bool; }
		internal JSONData(string aData, Kind aKind) { data = aData; kind = aKind; }

		public override string Value
		{
			get { return data; }
			set { data = value; kind = Kind.String; }
		}

		public override int AsInt
		{
			get { return base.AsInt; }
			set { data = value.ToString(CultureInfo.InvariantCulture); kind = Kind.Number; }
		}

		public override bool AsBool
		{
			get { return base.AsBool; }
			set { data = value ? "true" : "false"; kind = Kind.Bool; }
		}

		internal override void Write(StringBuilder sb)
		{
			if (kind == Kind.String) WriteString(sb, data);
			else if (kind == Kind.Null) sb.Append("null");
			else sb.Append(data);
		}
	}

	/// <summary>A JSON object: values by key, in the order they were added.</summary>
	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		int IndexOf(string key)
		{
			for (int i = 0; i < items.Count; i++)
				if (items[i].Key == key) return i;
			return -1;
		}

		/// <summary>The value under <paramref name="key"/>, or null when there is none.</summary>
		public override JSONNode this[string key]
		{
			// A missing key gives a real null here, so a chained lookup such as node["a"]["b"]
			// throws a NullReferenceException when "a" is absent; SimpleJSON instead returns a
			// lazy placeholder node that compares equal to null and adds itself to the object once
			// a value is assigned to it.
			get { int i = IndexOf(key); return i < 0 ? null : items[i].Value; }
			set { Add(key, value); }
		}

		public override JSONNode this[int index]
		{
			get { return index < 0 || index >= items.Count ? null : items[index].Value; }
			set { if (index >= 0 && index < items.Count) items[index] = new KeyValuePair<string, JSONNode>(items[index].Key, value); }
		}

		public override int Count { get { return items.Count; } }

		/// <summary>The keys, in order.</summary>
		public IEnumerable<string> Keys
		{
			get { foreach (KeyValuePair<string, JSONNode> kv in items) yield return kv.Key; }
		}

		/// <summary>Sets the value under <paramref name="key"/>, replacing one already there.</summary>
		public override void Add(string key, JSONNode item)
		{
			// An empty key replaces the entry already stored under "" instead of adding a new one;
			// SimpleJSON's JSONClass gives each value added with an empty key a fresh generated
			// key, so it keeps them all.
			int i = IndexOf(key);
			if (i >= 0) items[i] = new KeyValuePair<string, JSONNode>(key, item);
			else items.Add(new KeyValuePair<string, JSONNode>(key, item));
		}

		public override JSONNode Remove(string key)
		{
			int i = IndexOf(key);
			if (i < 0) return null;
			JSONNode old = items[i].Value;
			items.RemoveAt(i);
			return old;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				WriteString(sb, items[i].Key);
				sb.Append(':');
				if (items[i].Value == null) sb.Append("null");
				else items[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	/// <summary>A JSON array.</summary>
	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index < 0 || index >= items.Count ? null : items[index]; }
			set { if (index < 0 || index >= items.Count) items.Add(value); else items[index] = value; }
		}

		public override JSONNode this[string key]
		{
			get { return null; }
			set { items.Add(value); }
		}

		public override int Count { get { return items.Count; } }

		public override void Add(string key, JSONNode item) { items.Add(item); }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				if (items[i] == null) sb.Append("null");
				else items[i].Write(sb);
			}
			sb.Append(']');
		}
	}
}
