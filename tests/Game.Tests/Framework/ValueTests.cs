// Framework jobs F12 tamper-proof values, F13 JSON parameters, F14 XML import, F15 ID maps, F21 arrays.
using System;
using System.Reflection;
using System.Security;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	public class XmlSettings : ST_XMLImport
	{
		public int Level;
		public float Rate;
		public bool Sound;
		public string Title;
		public ST_Language Language;
		public XmlEntry[] Entries;
	}

	[Serializable]
	public class XmlEntry
	{
		public string ID;
		public int Count;
	}

	public class ValueTests
	{
		[Fact]
		public void F12_HackProofValuesKeepTheirValueAndCatchAMemoryEdit()
		{
			Engine.Reset();
			// Runs a full collection and waits for finalizers, so values left by earlier tests are
			// finalized before the new ones are created.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			ST_HackProofInt coins = new ST_HackProofInt(5);
			ST_HackProofFloat rate = new ST_HackProofFloat(1.5f);
			coins.Set(coins.Get() + 10);
			Assert.Equal(15, coins.Get());
			Assert.Equal(1.5f, rate.Get());
			// Reads the private mValue field of coins by reflection and flips its lowest bit, as
			// an outside memory edit would.
			FieldInfo stored = typeof(ST_HackProofInt).GetField("mValue", BindingFlags.Instance | BindingFlags.NonPublic);
			stored.SetValue(coins, (int)stored.GetValue(coins) ^ 1);
			// Only coins was edited, yet reading rate throws SecurityException, so the check is
			// expected to cover every live value, not only the one being read.
			Assert.Throws<SecurityException>(() => rate.Get());
			// Setting coins again rewrites its stored form, after which rate reads 1.5 again
			// without throwing.
			coins.Set(15);
			Assert.Equal(1.5f, rate.Get());
		}

		[Fact]
		public void F13_JsonValuesComeBackWithTheirTypes()
		{
			Engine.Reset();
			ST_JSONParameters p = new ST_JSONParameters("{ \"Supported\": true, \"Count\": 3, \"Name\": \"a \\\"b\\\" \\u00e9\\n\", \"Rate\": -2.5e1,"
				+ " \"None\": null, \"List\": [1, [2], {\"k\": \"v\"}], \"Map\": {\"Big\": 9000000000} }");
			Assert.True(p.GetBool("Supported"));
			Assert.Equal(3, p.GetInt("Count"));
			// Integers come back boxed as long, and GetInt narrows them to int.
			Assert.IsType<long>(p.Get("Count"));
			Assert.Equal("a \"b\" \u00e9\n", p.GetString("Name"));
			// -2.5e1 is parsed to the double -25.0.
			Assert.Equal(-25.0, Assert.IsType<double>(p.Get("Rate")));
			// A key whose value is null still counts as present for Is, while Get returns null for
			// it.
			Assert.True(p.Is("None"));
			Assert.Null(p.Get("None"));
			ST_JSONList list = p.GetList("List");
			Assert.Equal(3, list.GetCount());
			Assert.Equal(1, list.GetInt(0));
			Assert.Equal(2L, list.GetList(1).GetLong(0));
			Assert.Equal("v", list.GetMap(2).GetString("k"));
			// 9000000000 is above int's maximum of 2147483647, so it is read with GetLong.
			Assert.Equal(9000000000L, p.GetMap("Map").GetLong("Big"));
		}

		[Fact]
		public void F13_BrokenJsonLeavesNoMap()
		{
			Engine.Reset();
			// An unfinished object and text after the closing brace both leave no map, so Is() is
			// false. Spaces around an empty object are accepted.
			Assert.False(new ST_JSONParameters("{\"a\": 1,").Is());
			Assert.False(new ST_JSONParameters("{\"a\": 1} x").Is());
			Assert.True(new ST_JSONParameters(" {} ").Is());
		}

		[Fact]
		public void F14_XmlImportFillsPublicFieldsByName()
		{
			Engine.Reset();
			XmlSettings settings = new GameObject("Settings").AddComponent<XmlSettings>();
			// The unknown element is skipped, &amp; becomes &, the enum is matched by its name,
			// and the array is filled with one item per XmlEntry element.
			settings.XML = Fw.Text("<XmlSettings><Level>3</Level><Rate>0.25</Rate><Sound>true</Sound><Title>Tom &amp; Jerry</Title>"
				+ "<Language>KOREAN</Language><Unknown>x</Unknown><Entries><XmlEntry><ID>a</ID><Count>1</Count></XmlEntry>"
				+ "<XmlEntry><ID>b</ID><Count>2</Count></XmlEntry></Entries></XmlSettings>");
			Assert.True(settings.Import());
			Assert.Equal(3, settings.Level);
			Assert.Equal(0.25f, settings.Rate);
			Assert.True(settings.Sound);
			Assert.Equal("Tom & Jerry", settings.Title);
			Assert.Equal(ST_Language.KOREAN, settings.Language);
			Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(settings.Entries, e => e.ID));
			Assert.Equal(2, settings.Entries[1].Count);
		}

		[Fact]
		public void F15_IdentifiableMapKeepsTheFirstOfEachIdAndSkipsInvalidOnes()
		{
			Engine.Reset();
			ST_GameString[] items = {
				new ST_GameString { ID = "A", English = "first" }, new ST_GameString { ID = "", English = "invalid" },
				new ST_GameString { ID = "A", English = "second" }, new ST_GameString { ID = "B", English = "b" } };
			// The second argument is the ID treated as invalid. Entries with it are skipped, and
			// the first item of each remaining ID is kept, so A maps to first.
			ST_IdentifiableMap<string, ST_GameString> map = new ST_IdentifiableMap<string, ST_GameString>(items, "");
			Assert.Equal(2, map.Count);
			Assert.Equal("first", map.Get("A").English);
			Assert.Equal("b", map.Get("B").English);
			// An ID with no entry gives null rather than throwing.
			Assert.Null(map.Get("C"));
		}

		[Fact]
		public void F21_ArraysIndexRowMajorOverOneFlatArray()
		{
			Engine.Reset();
			// In a 3 by 4 grid, [2,1] lands at flat index 2 * 4 + 1 = 9, the same slot as [0,9],
			// so only the flat index is bounded.
			ST_Array2<int> grid = new ST_Array2<int>(3, 4);
			grid[2, 1] = 9;
			Assert.Equal(9, grid[2, 1]);
			Assert.Equal(9, grid[0, 9]);
			ST_Array3<string> cube = new ST_Array3<string>(2, 3, 4);
			cube[1, 2, 3] = "last";
			// In a 2 by 3 by 4 cube, [1,2,3] lands at 1 * 12 + 2 * 4 + 3 = 23.
			Assert.Equal("last", cube[0, 0, 23]);
			ST_Array1<int> row = new ST_Array1<int>(2);
			row[1] = 4;
			Assert.Equal(4, row[1]);
			// Index 2 is past the flat end, so the underlying array throws
			// IndexOutOfRangeException.
			Assert.Throws<IndexOutOfRangeException>(() => row[2] = 1);
		}
	}
}
