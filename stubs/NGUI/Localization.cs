// Small working replacement for NGUI: Localization (text resource "Localization", CSV: KEY,<language>,<language>,...).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// Quoted fields may hold commas and "" for a quote; the two characters \n in a value stand for a new line.
public static class Localization
{
	static Dictionary<string, string[]> mDict;
	static string[] mLangs;
	static string mLanguage;

	public static string language
	{
		get { Load(); return mLanguage; }
		// The chosen language is not saved to PlayerPrefs here, unlike NGUI's Localization, which
		// stores it so that the next run starts in it.
		set { Load(); mLanguage = value; UICamera.Broadcast("OnLocalize"); }
	}
	public static string Get(string key)
	{
		Load();
		string[] row;
		int i = mLangs != null ? Array.IndexOf(mLangs, mLanguage) : -1;
		if (key != null && i >= 0 && mDict.TryGetValue(key, out row) && i < row.Length) return row[i];
		return key;
	}
	static void Load()
	{
		if (mDict != null) return;
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return;
		List<List<string>> rows = Parse(asset.text);
		if (rows.Count == 0) return;
		mDict = new Dictionary<string, string[]>();
		mLangs = rows[0].GetRange(1, rows[0].Count - 1).ToArray();
		for (int r = 1; r < rows.Count; r++)
		{
			List<string> row = rows[r];
			if (row[0].Length == 0) continue;
			string[] vals = new string[row.Count - 1];
			for (int i = 1; i < row.Count; i++) vals[i - 1] = row[i].Replace("\\n", "\n");
			mDict[row[0]] = vals;
		}
		if (mLanguage == null && mLangs.Length > 0) mLanguage = mLangs[0];
	}
	static List<List<string>> Parse(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;
		int start = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
		for (int i = start; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') sb.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(sb.ToString()); sb.Length = 0; }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				row.Add(sb.ToString()); sb.Length = 0;
				rows.Add(row); row = new List<string>();
			}
			else sb.Append(c);
		}
		if (sb.Length > 0 || row.Count > 0) { row.Add(sb.ToString()); rows.Add(row); }
		return rows;
	}
}
