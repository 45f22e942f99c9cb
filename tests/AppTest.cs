using System;
using System.Globalization;
using System.IO;
using OnePF;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The scripts share static state (SceneProperties, UnlockChecker, the player loop), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty scene at time 0 and an empty data folder. UnlockChecker keeps the path
/// of its file from its first use, so the folder is one for the whole run.
/// </summary>
public abstract class AppTest {
	protected static readonly string Data = Path.Combine(Path.GetTempPath(), "storybook-tests-" + Guid.NewGuid().ToString("N"));
	protected static readonly string[] Fairies = { "BloomixAisha", "BloomixBloom", "BloomixFlora", "BloomixMusa", "BloomixStella", "BloomixTecna", "RegalAisha", "RegalBloom", "RegalFlora", "RegalMusa", "RegalStella", "RegalTecna" };

	protected AppTest() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = Data;
		Directory.CreateDirectory(Data);
		UnlockChecker.SetUnlocker();
		foreach (string fairy in Fairies) {
			UnlockChecker.ResetDictionary(fairy);
		}
		UnlockChecker.ResetDictionary("AlreadyUsed");
		Directory.Delete(Data, true);
		Directory.CreateDirectory(Data);
		Player.Reset();
		SceneProperties.SetStories();
		SceneProperties.previewStory = SceneProperties.collection = string.Empty;
		SceneProperties.workingPage = SceneProperties.prevMaxPages = 0;
		SceneProperties.closingProject = false;
		SceneProperties.playMusic = true;
		Input.keysHeld.Clear();
		Microphone.inputFile = null;
		Screen.width = 1190;
		OpenIAB.MarkOwnedForTest();
	}

	protected static string Captured(Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	/// <summary>
	/// Sets the story and page being worked on.
	/// </summary>
	protected static string Story(string story, int page, int pages) {
		SceneProperties.workingStory = story;
		SceneProperties.workingPage = page;
		SceneProperties.maxPages = pages;
		return Data + "/" + story + "/Page" + page;
	}

	/// <summary>
	/// A WAV file of a 440 Hz tone at 44100 samples a second.
	/// </summary>
	protected static void WriteWav(string path, float seconds) {
		AudioClip clip = AudioClip.Create("tone", (int)(seconds * 44100), 1, 44100, false, false);
		float[] samples = new float[clip.samples];
		for (int i = 0; i < samples.Length; i++) {
			samples[i] = (float)Math.Sin(i * 2 * Math.PI * 440 / 44100) / 2;
		}
		clip.SetData(samples, 0);
		SavWav.Save(path, clip);
	}

	protected static JSONNode ReadBase64(string path) {
		return JSONNode.LoadFromBase64(File.ReadAllText(path));
	}

	protected static string SpriteOf(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}
}
