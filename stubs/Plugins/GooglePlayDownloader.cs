// Stand-in for the device's expansion-file (OBB) downloader: the main .obb file lives in a folder under persistentDataPath.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	const string MainFile = "main.obb";

	public static bool RunningOnAndroid() { return true; }
	public static string GetExpansionFilePath() { return Path.Combine(Application.persistentDataPath, "obb"); }

	public static string GetMainOBBPath(string expansionFilePath)
	{
		string p = Path.Combine(expansionFilePath, MainFile);
		return File.Exists(p) ? p : null;
	}

	public static void FetchOBB()
	{
		Directory.CreateDirectory(GetExpansionFilePath());
		File.WriteAllText(Path.Combine(GetExpansionFilePath(), MainFile), "expansion file");
		Debug.Log("OBB: main expansion file fetched");
	}
}
