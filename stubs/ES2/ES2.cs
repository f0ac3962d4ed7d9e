// Small working replacement for Easy Save 2: "file?tag=name" values kept as text lines (tag, type, values) in files under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Unlike Easy Save 2, which writes its own binary format, this stub stores each tag as a
/// tab-separated text line.
/// </summary>
public static class ES2
{
	public static void Save<T>(T param, string identifier) { Write(identifier, typeof(T).Name, new[] { Str(param) }); }
	public static void Save<T>(List<T> param, string identifier) { Write(identifier, typeof(T).Name + "[]", param.Select(v => Str(v))); }
	public static void Save<T>(T[] param, string identifier) { Write(identifier, typeof(T).Name + "[]", param.Select(v => Str(v))); }

	public static T Load<T>(string identifier) { return Parse<T>(Read(identifier)[2]); }
	public static List<T> LoadList<T>(string identifier) { return Read(identifier).Skip(2).Select(Parse<T>).ToList(); }
	public static T[] LoadArray<T>(string identifier) { return LoadList<T>(identifier).ToArray(); }

	public static bool Exists(string identifier)
	{
		Split(identifier, out string file, out string tag);
		return tag == null ? File.Exists(file) : Entries(file).ContainsKey(tag);
	}

	static void Split(string identifier, out string file, out string tag)
	{
		int i = identifier.IndexOf("?tag=", StringComparison.Ordinal);
		file = Path.Combine(Application.persistentDataPath, i < 0 ? identifier : identifier.Substring(0, i));
		tag = i < 0 ? null : identifier.Substring(i + 5);
	}

	static Dictionary<string, string> Entries(string file)
	{
		var d = new Dictionary<string, string>();
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
				if (line.Length > 0) d[line.Split('\t')[0]] = line;
		return d;
	}

	static void Write(string identifier, string type, IEnumerable<string> values)
	{
		Split(identifier, out string file, out string tag);
		var d = Entries(file);
		d[tag] = string.Join("\t", new[] { tag, type }.Concat(values.Select(Escape)));
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllLines(file, d.Values, Encoding.UTF8);
	}

	static string[] Read(string identifier)
	{
		Split(identifier, out string file, out string tag);
		if (!Entries(file).TryGetValue(tag, out string line)) throw new IOException("ES2: no tag \"" + tag + "\" in " + file);
		return line.Split('\t').Select(Unescape).ToArray();
	}

	static string Str(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture) ?? ""; }
	/// <summary>
	/// Only types Convert.ChangeType handles load back, so Unity types such as Vector3, which Easy
	/// Save 2 supports, throw here.
	/// </summary>
	static T Parse<T>(string s) { return (T)Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture); }
	static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

	static string Unescape(string s)
	{
		var b = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
			b.Append(c);
		}
		return b.ToString();
	}
}
