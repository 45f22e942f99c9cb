/*
 * Turns JSON text into a tree of nodes, writes the tree back as JSON text, and stores it in a
 * compact binary form carried as Base64. Parsing moves one cursor, passed by ref, through
 * ParseValue, ParseString, SkipSpace and Expect, and each of them advances it past what it
 * consumed. Objects keep a key-to-node dictionary, arrays keep a list, and every scalar stays as
 * its source text until one of the As getters converts it. Serialize writes a tag byte, then a
 * count and the children in order, and Deserialize reads them back in that same order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }

    /// <summary>
    /// A JSON value: an object (JSONClass), an array (JSONArray) or a string, number or literal kept as
    /// text (JSONData). Reading a missing key gives a node that creates its object or array in the
    /// parent when it is written to or added to.
    /// </summary>
    public abstract class JSONNode
    {
        /// <summary>
        /// These base defaults let any node be indexed or read without a type check: a scalar or an
        /// array gives null for a key, and a missing object key gives a JSONLazyCreator.
        /// </summary>
        public virtual JSONNode this[int aIndex] { get { return null; } }

        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        public virtual string Value { get { return ""; } set { } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(string aKey, JSONNode aItem) { }

        public void Add(JSONNode aItem)
        {
            Add("", aItem);
        }

        public bool AsBool
        {
            // A failed parse yields false, so a missing key (Value "") reads as false; "True" also
            // reads as true because bool.TryParse ignores case.
            get { bool v; return bool.TryParse(Value, out v) && v; }
            set { Value = value ? "true" : "false"; }
        }

        public int AsInt
        {
            // Only whole numbers parse: "3.5" or "" fail int.TryParse and give 0.
            get { int v; return int.TryParse(Value, out v) ? v : 0; }
            set { Value = value.ToString(); }
        }

        public float AsFloat
        {
            get { float v; return float.TryParse(Value, out v) ? v : 0f; }
            set { Value = value.ToString(); }
        }

        /// <summary>
        /// Lets a plain string be assigned where a node is expected, e.g. node["k"] = "x" stores a
        /// JSONData.
        /// </summary>
        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        public static implicit operator string(JSONNode d)
        {
            return d == null ? null : d.Value;
        }

        internal abstract void Serialize(BinaryWriter aWriter);

        public string SaveToBase64()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            Serialize(writer);
            // Flush comes before ToArray so every byte the writer buffered is in the stream.
            writer.Flush();
            return Convert.ToBase64String(stream.ToArray());
        }

        public static JSONNode LoadFromBase64(string aBase64)
        {
            return Deserialize(new BinaryReader(new MemoryStream(Convert.FromBase64String(aBase64))));
        }

        static JSONNode Deserialize(BinaryReader aReader)
        {
            // Only tags 1 to 3 are read here; any other byte, including the other JSONBinaryTag
            // values, throws.
            JSONBinaryTag tag = (JSONBinaryTag)aReader.ReadByte();
            switch (tag)
            {
                case JSONBinaryTag.Array:
                    JSONArray array = new JSONArray();
                    for (int i = 0, count = aReader.ReadInt32(); i < count; i++)
                        array.Add(Deserialize(aReader));
                    return array;
                case JSONBinaryTag.Class:
                    JSONClass node = new JSONClass();
                    for (int i = 0, count = aReader.ReadInt32(); i < count; i++)
                    {
                        // Each key is read in BinaryWriter's length-prefixed string format, and
                        // its value follows at once.
                        string key = aReader.ReadString();
                        node.Add(key, Deserialize(aReader));
                    }
                    return node;
                case JSONBinaryTag.Value:
                    return new JSONData(aReader.ReadString());
                default:
                    throw new FormatException("Unknown JSONBinaryTag " + tag);
            }
        }

        public static JSONNode Parse(string aJSON)
        {
            int at = 0;
            // The whole input must be one value, and only whitespace may follow it, e.g. "1 2"
            // throws at index 2.
            JSONNode node = ParseValue(aJSON, ref at);
            SkipSpace(aJSON, ref at);
            if (at < aJSON.Length)
                throw new FormatException("JSON: text after the value at " + at);
            return node;
        }

        static JSONNode ParseValue(string aJSON, ref int at)
        {
            SkipSpace(aJSON, ref at);
            // Empty or all-whitespace input ends here with a FormatException.
            if (at >= aJSON.Length)
                throw new FormatException("JSON: value missing at " + at);
            char c = aJSON[at];
            if (c == '{' || c == '[')
            {
                JSONNode node = c == '{' ? (JSONNode)new JSONClass() : new JSONArray();
                char end = c == '{' ? '}' : ']';
                at++;
                SkipSpace(aJSON, ref at);
                // Handles "{}" and "[]" at once, since the loop below always parses at least one
                // member.
                if (at < aJSON.Length && aJSON[at] == end)
                {
                    at++;
                    return node;
                }
                while (true)
                {
                    // Array items get the empty key, which JSONArray.Add ignores.
                    string key = "";
                    if (end == '}')
                    {
                        SkipSpace(aJSON, ref at);
                        key = ParseString(aJSON, ref at);
                        SkipSpace(aJSON, ref at);
                        Expect(aJSON, ref at, ':');
                    }
                    // JSONClass.Add overwrites, so with a duplicate key the last value wins.
                    node.Add(key, ParseValue(aJSON, ref at));
                    SkipSpace(aJSON, ref at);
                    if (at < aJSON.Length && aJSON[at] == ',')
                    {
                        at++;
                        continue;
                    }
                    // Anything but a comma or the closing bracket after a member throws here, e.g.
                    // "[1 2]".
                    Expect(aJSON, ref at, end);
                    return node;
                }
            }
            if (c == '"')
                return new JSONData(ParseString(aJSON, ref at));
            int start = at;
            // Bare tokens such as true, null or 12.5 are taken unchecked up to a comma, colon,
            // closing bracket, space, tab, CR or LF, and are stored as text.
            while (at < aJSON.Length && ",:]} \t\r\n".IndexOf(aJSON[at]) < 0)
                at++;
            // For "[1,]", after the comma ParseValue meets ']', which is a delimiter, so the scan
            // takes no characters and this throws.
            if (at == start)
                throw new FormatException("JSON: unexpected '" + c + "' at " + at);
            return new JSONData(aJSON.Substring(start, at - start));
        }

        static string ParseString(string aJSON, ref int at)
        {
            Expect(aJSON, ref at, '"');
            StringBuilder text = new StringBuilder();
            while (at < aJSON.Length && aJSON[at] != '"')
            {
                char c = aJSON[at++];
                // A backslash is decoded only when a character follows it; otherwise it is
                // appended and the closing Expect throws.
                if (c == '\\' && at < aJSON.Length)
                {
                    c = aJSON[at++];
                    // Escapes not listed, such as \" \\ and \/, fall through and keep the escaped
                    // character itself.
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'u':
                            c = (char)Convert.ToInt32(aJSON.Substring(at, 4), 16);
                            at += 4;
                            break;
                    }
                }
                text.Append(c);
            }
            // Throws when the input ends before the closing quote.
            Expect(aJSON, ref at, '"');
            return text.ToString();
        }

        static void SkipSpace(string aJSON, ref int at)
        {
            while (at < aJSON.Length && char.IsWhiteSpace(aJSON[at]))
                at++;
        }

        static void Expect(string aJSON, ref int at, char c)
        {
            if (at >= aJSON.Length || aJSON[at] != c)
                throw new FormatException("JSON: '" + c + "' expected at " + at);
            at++;
        }

        /// <summary>
        /// Always wraps the text in quotes, so JSONData values that were numbers or literals are
        /// written back as strings, e.g. 5 becomes "5".
        /// </summary>
        internal static string Escape(string aText)
        {
            StringBuilder text = new StringBuilder("\"");
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '"': text.Append("\\\""); break;
                    case '\\': text.Append("\\\\"); break;
                    case '\n': text.Append("\\n"); break;
                    case '\r': text.Append("\\r"); break;
                    case '\t': text.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            text.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            text.Append(c);
                        break;
                }
            }
            return text.Append('"').ToString();
        }
    }

    public class JSONClass : JSONNode
    {
        Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            // Reading a missing key adds nothing; the returned creator writes into this object
            // only when a value is set through it.
            get { return m_Dict.ContainsKey(aKey) ? m_Dict[aKey] : new JSONLazyCreator(this, aKey); }
            set { m_Dict[aKey] = value; }
        }

        public override int Count { get { return m_Dict.Count; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_Dict[aKey] = aItem;
        }

        internal override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Class);
            // Writes the entry count as an Int32, then each key and its value in dictionary
            // enumeration order.
            aWriter.Write(m_Dict.Count);
            foreach (KeyValuePair<string, JSONNode> item in m_Dict)
            {
                aWriter.Write(item.Key);
                item.Value.Serialize(aWriter);
            }
        }

        public override string ToString()
        {
            List<string> items = new List<string>();
            foreach (KeyValuePair<string, JSONNode> item in m_Dict)
                items.Add(Escape(item.Key) + ":" + item.Value.ToString());
            return "{" + string.Join(",", items) + "}";
        }
    }

    public class JSONArray : JSONNode
    {
        List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            // An out-of-range index throws from List rather than returning a creator.
            get { return m_List[aIndex]; }
        }

        public override int Count { get { return m_List.Count; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        internal override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            foreach (JSONNode item in m_List)
                item.Serialize(aWriter);
        }

        public override string ToString()
        {
            return "[" + string.Join(",", m_List) + "]";
        }
    }

    public class JSONData : JSONNode
    {
        string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        /// <summary>
        /// Holds the raw text; the As getters on the base class parse it again on every read.
        /// </summary>
        public override string Value { get { return m_Data; } set { m_Data = value; } }

        internal override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data);
        }

        public override string ToString()
        {
            return Escape(m_Data);
        }
    }

    /// <summary>
    /// What a missing key reads as: writing a value to it, or adding to it, puts that value (or the
    /// object or array that holds it) into the parent under the key.
    /// </summary>
    internal class JSONLazyCreator : JSONNode
    {
        JSONNode m_Node;
        string m_Key;

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        JSONNode Set(JSONNode aValue)
        {
            // Adds the value to the parent under the stored key and returns it, so the caller can
            // keep adding to it.
            m_Node.Add(m_Key, aValue);
            return aValue;
        }

        public override JSONNode this[string aKey]
        {
            // Chains creators, so root["a"]["b"].Value = "x" works: the inner Set calls this
            // creator's Add("b", data), which puts a new JSONClass under "a" in root and adds "b"
            // to it.
            get { return new JSONLazyCreator(this, aKey); }
        }

        public override string Value { set { Set(new JSONData(value)); } }

        public override void Add(string aKey, JSONNode aItem)
        {
            // An empty key means the item came from Add(item), so an array is created; any other
            // key creates an object.
            Set(aKey == "" ? (JSONNode)new JSONArray() : new JSONClass()).Add(aKey, aItem);
        }

        /// <summary>
        /// A creator holds no value yet, so it writes no bytes and prints as an empty string.
        /// </summary>
        internal override void Serialize(BinaryWriter aWriter) { }

        public override string ToString()
        {
            return "";
        }
    }

    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
