// Stand-in for the GooglePlayDownloader plug-in (Android expansion files). It plays the device: the
// expansion folder is a folder on this machine that the host names.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader {
	/// <summary>
	/// Host setting: the expansion folder; null when external storage is not available.
	/// </summary>
	public static string expansionFolder;

	public static bool RunningOnAndroid() {
		return true;
	}

	public static string GetExpansionFilePath() {
		return expansionFolder;
	}

	public static string GetMainOBBPath(string expansionFilePath) {
		return FindOBB(expansionFilePath, "main.*.obb");
	}

	public static string GetPatchOBBPath(string expansionFilePath) {
		return FindOBB(expansionFilePath, "patch.*.obb");
	}

	public static void FetchOBB() {
		Debug.Log("Fetching the expansion file");
	}

	static string FindOBB(string folder, string pattern) {
		string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, pattern) : new string[0];
		return files.Length > 0 ? files[0] : null;
	}
}
