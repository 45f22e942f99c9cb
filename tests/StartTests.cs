/*
 * Covers startup. The expansion-file loader copies assets into Data before opening the menu. The
 * menu's first frame restores story status, writes the collection file and keeps one music player
 * across reloads. The story button has two paths: a new story, or resuming a saved one.
 */
using System.IO;
using System.Text.RegularExpressions;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;
using static Host;

public class StartTests : AppTest {
	[Fact]
	public void ObbLoaderCopiesTheModelsAndTheVideoThenLoadsTheMenu() {
		string assets = Directory.CreateDirectory(Data + "/assets").FullName;
		Application.streamingAssetsPath = assets;
		GooglePlayDownloader.expansionFolder = Directory.CreateDirectory(Data + "/obb").FullName;
		foreach (string fairy in Fairies) {
			File.WriteAllText(assets + "/" + fairy + ".3dmap", fairy);
		}
		File.WriteAllText(assets + "/RegalFairy_APP_Oblavan_ITA.mp4", "video");
		// A model already present in Data must survive the copy unchanged.
		File.WriteAllText(Data + "/RegalBloom.3dmap", "copied before");
		Player.Build(() => Make("Loader", null, typeof(ObbLoader)));
		// Without the expansion file, no scene loads within one second and the fetch message is
		// logged once. Once the file exists, the menu loads within two seconds.
		string log = Captured(() => Assert.Equal(string.Empty, RunUntilLoad(1)));
		Assert.Single(Regex.Matches(log, "Fetching the expansion file"));
		File.WriteAllText(GooglePlayDownloader.expansionFolder + "/main.1.app.obb", "obb");
		Assert.Equal("Menu", RunUntilLoad(2));
		Assert.Equal("BloomixAisha", File.ReadAllText(Data + "/BloomixAisha.3dmap"));
		Assert.Equal("copied before", File.ReadAllText(Data + "/RegalBloom.3dmap"));
		Assert.Equal("video", File.ReadAllText(Data + "/RegalFairy_APP_Oblavan_ITA.mp4"));
	}

	[Fact]
	public void AnExpansionFileThatFailsToLoadStillLoadsTheMenu() {
		GooglePlayDownloader.expansionFolder = Directory.CreateDirectory(Data + "/obb").FullName;
		// The link points at a file that does not exist, so loading the expansion file fails. The
		// menu still loads, and no model is copied.
		File.CreateSymbolicLink(GooglePlayDownloader.expansionFolder + "/main.1.app.obb", Data + "/missing.obb");
		Player.Build(() => Make("Loader", null, typeof(ObbLoader)));
		Assert.Equal("Menu", RunUntilLoad(1));
		Assert.False(File.Exists(Data + "/BloomixAisha.3dmap"));
	}

	[Fact]
	public void MenuStartLoadsTheStatusAndKeepsOneMusicPlayerAndLogger() {
		Story("Story7", 0, 0);
		SceneProperties.SaveStoriesStatus();
		SceneProperties.workingStory = string.Empty;
		BuildMenu();
		string log = Captured(() => Player.Frame());
		Assert.Equal("Story7", SceneProperties.workingStory);
		Assert.Equal("en/Menu/Images/continuaStoria", SpriteOf("StoryButton"));
		Assert.False(UnlockChecker.CheckItemStatus("RegalBloom"));
		Assert.True(File.Exists(Data + "/CollectionStatus.JSON"));
		GameObject music = GameObject.FindGameObjectWithTag("MusicPlayer");
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		// Reloading the menu must keep the first music player object and log the opening message
		// once across both loads.
		Application.LoadLevel("Menu");
		Player.Frame();
		BuildMenu();
		log += Captured(() => Player.Frame());
		Assert.Same(music, GameObject.FindGameObjectWithTag("MusicPlayer"));
		Assert.Single(Regex.Matches(log, "Apertura applicazione"));
	}

	[Fact]
	public void NewStoryCreatesItsFolderAndLoadsTheStoryCreatorAfterOneSecond() {
		BuildMenu();
		Player.Frame();
		Assert.Equal("en/Menu/Images/NewStory", SpriteOf("StoryButton"));
		string log = Captured(() => Tap(GameObject.Find("StoryButton")));
		Assert.Contains("Entrata sezione storia", log);
		// After the tap, nothing loads at 0.9 seconds and the creator page loads by 1.1. The new
		// story is named Story plus digits, and it gets a folder and the only line in
		// CreatedStories.
		Assert.Equal(string.Empty, RunUntilLoad(0.9f));
		Assert.Equal("StoryCreatorPage", RunUntilLoad(0.2f));
		string story = SceneProperties.workingStory;
		Assert.Matches("^Story[0-9]+$", story);
		Assert.True(Directory.Exists(Data + "/" + story));
		Assert.Equal(new[] { story }, File.ReadAllLines(Data + "/CreatedStories"));
		SceneProperties.SetStories();
		Assert.Equal(story, SceneProperties.workingStory);
	}

	[Fact]
	public void ASavedStoryWithPagesResumesAtPageOne() {
		Story("Story3", 0, 2);
		SceneProperties.SaveStoriesStatus();
		BuildMenu();
		Player.Frame();
		Tap(GameObject.Find("StoryButton"));
		Assert.Equal("StoryCreatorPage", RunUntilLoad(2));
		Assert.Equal("Story3", SceneProperties.workingStory);
		Assert.Equal(1, SceneProperties.workingPage);
		// Resuming a saved story opens page 1 and writes no CreatedStories file.
		Assert.False(File.Exists(Data + "/CreatedStories"));
	}
}
