// The start: plays the host's part for one short session with the app: the menu, a new story, a new
// page with a sticker on it, and the saved page.
// Usage: dotnet run --project example [folder for the app's data]
using System;
using System.IO;
using UnityEngine;

static class Program {
	static void Main(string[] args) {
		// Without an argument, each run gets a fresh temporary folder named with a 32-digit hex
		// GUID, so no StoriesStatus file or pages from earlier runs are read.
		Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "storybook-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		Say("The app's data is in " + Application.persistentDataPath);

		Host.BuildMenu();
		Player.Frame();
		Say("Menu: the story button shows " + GameObject.Find("StoryButton").GetComponent<SpriteRenderer>().sprite.name);
		Host.Tap(GameObject.Find("StoryButton"));
		// Concatenation runs left to right, so the story name is read right after the tap's
		// handlers, before RunUntilLoad runs up to two seconds of frames.
		Say("Tapped the story button: new story " + SceneProperties.workingStory + ", scene " + Host.RunUntilLoad(2));

		// LoadLevel only records the name, so the host builds each new scene itself.
		Host.BuildStoryCreatorPage();
		Player.Frame();
		Host.Tap(GameObject.Find("CreatePage"));
		// As above, maxPages and workingPage are read before the frames that RunUntilLoad plays.
		Say("Added a page: " + SceneProperties.maxPages + " page(s), now on page " + SceneProperties.workingPage + ", scene " + Host.RunUntilLoad(2));
		// The page scene is built afresh after the reload awaited above.
		Host.BuildStoryCreatorPage();
		Player.Frame();
		// The folder path is <data>/<story>/Page<number>, using the page number current after the
		// reload.
		string page = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage;
		Say("Page folder " + page + (Directory.Exists(page) ? " created" : " missing"));

		Host.Tap(GameObject.Find("Oggetti"));
		Player.Frame();
		Transform scroller = GameObject.FindGameObjectWithTag("Scroller").transform;
		// StickerLoader is given both an Icon and a Shade prefab. The count takes half of the
		// Scroller's children as icons, using integer division.
		Say("Opened the Oggetti stickers: " + scroller.childCount / 2 + " icons");
		Host.Tap(scroller.GetChild(0).gameObject);
		Player.Frame();
		// Book is an empty holder in BuildStoryCreatorPage, so its first child is taken to be the
		// sticker just spawned.
		Transform sticker = GameObject.FindGameObjectWithTag("Book").transform.GetChild(0);
		Say("Tapped a free icon: sticker " + sticker.GetComponent<SpriteRenderer>().sprite.texture.name + " at " + sticker.position + "; sticker menu open: " + scroller.gameObject.activeInHierarchy);

		Host.Tap(GameObject.Find("SaveAndBack"));
		Say("Saved the page, scene " + Host.RunUntilLoad(2));
		// File.ReadAllText throws if the save wrote no ObjectStatusDEBUG file in that page folder.
		Say("The saved page (ObjectStatusDEBUG): " + File.ReadAllText(page + "/ObjectStatusDEBUG"));
	}

	static void Say(string line) {
		Console.WriteLine("> " + line);
	}
}
