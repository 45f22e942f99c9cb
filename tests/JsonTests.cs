/*
 * Checks the SimpleJSON parser and writers: parsing mixed values, text and base64 round trips,
 * creating missing keys only on write, and refusing malformed input.
 */
using System;
using SimpleJSON;
using Xunit;

public class JsonTests {
	[Fact]
	public void ParseReadsObjectsArraysEscapesAndLiteralsAndBothFormsRoundTrip() {
		// -2.5e1 must read as -25, and the escapes must decode to a quote, é and a newline.
		JSONNode node = JSON.Parse(" { \"a\" : [1, -2.5e1, true, \"x\\\"y\\u00e9\\n\"], \"b\": {\"c\": false}, \"e\": [] } ");
		Assert.Equal(1, node["a"][0].AsInt);
		Assert.Equal(-25f, node["a"][1].AsFloat);
		Assert.True(node["a"][2].AsBool);
		Assert.Equal("x\"y\u00e9\n", (string)node["a"][3]);
		Assert.False(node["b"]["c"].AsBool);
		Assert.Equal(0, node["e"].Count);
		Assert.Equal(node.ToString(), JSON.Parse(node.ToString()).ToString());
		Assert.Equal(node.ToString(), JSONNode.LoadFromBase64(node.SaveToBase64()).ToString());
	}

	[Fact]
	public void AMissingKeyIsCreatedOnlyWhenWrittenOrAddedTo() {
		JSONClass node = new JSONClass();
		// Chained reads of missing keys give 0 and add no entries. Only Add or assignment creates
		// a key, and booleans are written as the string "true".
		Assert.Equal(0, node["none"]["deeper"].AsInt);
		Assert.Equal(0, node.Count);
		node["list"].Add("one");
		node["list"].Add("two");
		node["object"].Add("key", "value");
		node["flag"].AsBool = true;
		Assert.Equal("{\"list\":[\"one\",\"two\"],\"object\":{\"key\":\"value\"},\"flag\":\"true\"}", node.ToString());
	}

	[Fact]
	public void MalformedTextAndUnknownBinaryTagsAreRefused() {
		Assert.Throws<FormatException>(() => JSON.Parse("{\"a\":1"));
		Assert.Throws<FormatException>(() => JSON.Parse("[1 2]"));
		Assert.Throws<FormatException>(() => JSON.Parse("{a:1}"));
		// A buffer holding the single byte 9 must be refused as a binary tag.
		Assert.Throws<FormatException>(() => JSONNode.LoadFromBase64(Convert.ToBase64String(new byte[] { 9 })));
	}
}
