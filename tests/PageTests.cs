/*
 * Exercises the story creator page: moving between pages, adding and deleting page folders on
 * disk, the ten-page limit, page zero, and saving and reloading stickers. Each test seeds a story
 * with Story, builds the page and runs frames. The assertions then read SceneProperties and the
 * page folders under Data.
 */
using System.IO;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;
using UnityEngine;
using Xunit;
using static Host;

public class PageTests : AppTest {
	[Fact]
	public void PagesAreAddedAndTurned() {
		Story("Story1", 1, 2);
		BuildStoryCreatorPage();
		Player.Run(0.6f);
		Assert.False(GameObject.Find("PageChangerContainer").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(GameObject.Find("Forward").activeSelf);
		// On a two-page story, two Forward taps end on page 2, where Forward is gone and Back is
		// shown.
		Tap(GameObject.Find("Forward"));
		Tap(GameObject.Find("Forward"));
		Player.Run(0.6f);
		Assert.Equal(2, SceneProperties.workingPage);
		Assert.Equal("2", GameObject.Find("PageNumber").GetComponent<TextMesh>().text);
		Assert.Null(GameObject.Find("Forward"));
		Assert.True(GameObject.Find("Back").activeSelf);
		// Creating a page reloads the page scene with the working page at 3. Its folder appears
		// only after the rebuilt scene runs a frame.
		Tap(GameObject.Find("CreatePage"));
		Assert.Equal("StoryCreatorPage", RunUntilLoad(0.1f));
		Assert.Equal(3, SceneProperties.workingPage);
		BuildStoryCreatorPage();
		Player.Frame();
		Assert.True(Directory.Exists(Data + "/Story1/Page3"));
		SceneProperties.SetStories();
		Assert.Equal(3, SceneProperties.maxPages);
	}

	[Fact]
	public void DeletingAPageMovesTheLaterPagesDown() {
		for (int page = 1; page <= 3; page++) {
			Directory.CreateDirectory(Data + "/Story1/Page" + page);
			File.WriteAllText(Data + "/Story1/Page" + page + "/ObjectStatusDEBUG", "page " + page);
		}
		// There are three pages and page 2 is open. One delete moves Page3's file into Page2,
		// removes Page3 and leaves page 1 of 2. Two more deletes reach page 0 with no page folders
		// left.
		Story("Story1", 2, 3);
		BuildStoryCreatorPage();
		Player.Build(() => Make("Delete", null, typeof(AudioSource), typeof(TapGesture), typeof(DeletePage)));
		Player.Frame();
		Tap(GameObject.Find("Delete"));
		Assert.Equal("page 3", File.ReadAllText(Data + "/Story1/Page2/ObjectStatusDEBUG"));
		Assert.False(Directory.Exists(Data + "/Story1/Page3"));
		Assert.Equal(1, SceneProperties.workingPage);
		Assert.Equal(2, SceneProperties.maxPages);
		Tap(GameObject.Find("Delete"));
		Tap(GameObject.Find("Delete"));
		Assert.Equal(0, SceneProperties.workingPage);
		Assert.Empty(Directory.GetDirectories(Data + "/Story1"));
	}

	[Fact]
	public void NoNewPagePastTenAndPageZeroShowsOnlyTheTutorial() {
		Story("Story1", 0, 10);
		BuildStoryCreatorPage();
		Player.Build(() => {
			Make("Tutorial", null, typeof(ShowTutorial));
			Make("Modify", null, typeof(ShowModifyButton));
		});
		Player.Frame();
		Assert.Null(GameObject.Find("CreatePage"));
		Assert.Null(GameObject.Find("Modify"));
		Assert.NotNull(GameObject.Find("Tutorial"));
		// Lowering maxPages to 9 shows CreatePage on the very next frame, with no rebuild.
		SceneProperties.maxPages = 9;
		Player.Frame();
		Assert.NotNull(GameObject.Find("CreatePage"));
	}

	[Fact]
	public void ASavedPageReloadsWithTheSameStickers() {
		UnlockChecker.SetUnlocker();
		string page = Story("Story1", 1, 1);
		BuildStoryCreatorPage();
		Player.Frame();
		// Puts the first icon of each category on the book, then moves and turns the first child
		// before saving.
		foreach (string category in new[] { "Oggetti", "Sfondi" }) {
			Tap(GameObject.Find(category));
			Player.Frame();
			Tap(GameObject.FindGameObjectWithTag("Scroller").transform.GetChild(0).gameObject);
			Player.Frame();
		}
		Transform book = GameObject.FindGameObjectWithTag("Book").transform;
		book.GetChild(0).position = new Vector3(2.5f, -1, 0);
		book.GetChild(0).rotation = Quaternion.Euler(0, 0, 30);
		Tap(GameObject.Find("SaveAndBack"));
		Assert.Contains("\"image\":\"Sfondo1\"", File.ReadAllText(page + "/ObjectStatusDEBUG"));
		Assert.Equal("Menu", RunUntilLoad(1.1f));
		Assert.Equal("Oggetti", (string)ReadBase64(page + "/ObjectStatus")["object0"]["folder"]);
		BuildStoryCreatorPage();
		book = GameObject.FindGameObjectWithTag("Book").transform;
		// The book is scaled by 2 before the reload frame. Stickers must still come back at their
		// saved world position with local scale 0.5, and the background at (0, 0, 1).
		book.localScale = new Vector3(2, 2, 1);
		Player.Frame();
		Assert.Equal(2, book.childCount);
		Transform sticker = book.GetChild(0);
		Assert.Equal("StoryCreator/Oggetti/Stickers/Oggetto1", sticker.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new Vector3(2.5f, -1, 0), sticker.position);
		Assert.Equal(30, sticker.eulerAngles.z, 3);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), sticker.localScale);
		Assert.Equal(new Vector3(0, 0, 1), book.GetChild(1).position);
		// RefreshPage respawns the page: there are still two children, but the first one is a new
		// object.
		GameObject.Find("PageLoader").SendMessage("RefreshPage");
		Player.Frame();
		Assert.Equal(2, book.childCount);
		Assert.NotSame(sticker, book.GetChild(0));
	}
}
