/*
 * Tests the sticker menu and stickers on the book. Opening a category fills the scroller with
 * icons: a free icon spawns a sticker, and a locked one sends the user to the collection. The
 * scroller and the stickers keep to their bounds when panned. OpenStickers seeds Story1 at page 1,
 * builds the page and taps a category, with a frame after each step so the menu is filled before
 * any assertion. Sticker copies the prefab held by ReloadPage, places it at a viewport point and
 * parents it to the book.
 */
using System.IO;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;
using UnityEngine;
using Xunit;
using static Host;

public class StickerTests : AppTest {
	static Transform Scroller() {
		return GameObject.FindGameObjectWithTag("Scroller").transform;
	}

	static void OpenStickers(string category) {
		UnlockChecker.SetUnlocker();
		Story("Story1", 1, 1);
		BuildStoryCreatorPage();
		Player.Frame();
		Tap(GameObject.Find(category));
		Player.Frame();
	}

	[Fact]
	public void AFreeIconSpawnsItsStickerOnTheBookAndClosesTheMenu() {
		OpenStickers("Oggetti");
		Assert.True(GameObject.Find("Oggetti").transform.GetChild(0).gameObject.activeSelf);
		// Oggetti shows six icons: the first with its own icon sprite, followed by unlocked and
		// locked frames. The first icon sits at viewport (0.5, 0.7), depth 4.
		Assert.Equal(6, Scroller().childCount);
		Assert.Equal("StoryCreator/Oggetti/Icons/Oggetto1", Scroller().GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("StoryCreator/Images/IconUnlocked", Scroller().GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("StoryCreator/Images/IconLocked", Scroller().GetChild(5).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 4)), Scroller().GetChild(0).position);
		// Tapping the third icon puts Oggetto2 on the book at half scale, in the viewport centre
		// at depth 10, and closes the menu.
		Tap(Scroller().GetChild(2).gameObject);
		Player.Frame();
		Transform sticker = GameObject.FindGameObjectWithTag("Book").transform.GetChild(0);
		Assert.Equal("Oggetto2", sticker.GetComponent<SpriteRenderer>().sprite.texture.name);
		Assert.Equal("Oggetti", sticker.GetComponent<DataFolder>().folder);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), sticker.localScale);
		Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 10)), sticker.position);
		Assert.Null(GameObject.FindGameObjectWithTag("Scroller"));
		Assert.False(GameObject.Find("Oggetti").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ALockedIconRemembersItsCollectionAndSavesThePageTowardsIt() {
		OpenStickers("Oggetti");
		// The fifth icon is locked. Tapping it stores RegalBloom as the collection, saves the page
		// and loads Collection within 1.1 seconds.
		Tap(Scroller().GetChild(4).gameObject);
		Assert.Equal("RegalBloom", SceneProperties.collection);
		Assert.Equal("Collection", RunUntilLoad(1.1f));
		Assert.True(File.Exists(Data + "/Story1/Page1/ObjectStatus"));
	}

	[Fact]
	public void TheSameCategoryClosesItsMenuAndAnotherReloadsIt() {
		OpenStickers("Sfondi");
		Tap(GameObject.Find("Personaggi"));
		Player.Frame();
		Assert.Equal(28, Scroller().childCount);
		// After the switch, Personaggi holds 28 icons and sits 0.3 above Sfondi. Tapping it again
		// closes the menu.
		Assert.Equal(0.3f, GameObject.Find("Personaggi").transform.localPosition.y - GameObject.Find("Sfondi").transform.localPosition.y, 3);
		Tap(GameObject.Find("Personaggi"));
		Assert.Null(GameObject.FindGameObjectWithTag("Scroller"));
	}

	[Fact]
	public void TheIconBarScrollsAndSnapsBackAtEitherEnd() {
		OpenStickers("Personaggi");
		SimplePanGesture pan = GameObject.Find("StickerMenu").GetComponent<SimplePanGesture>();
		// Only the x part of a pan moves the scroller. After overshooting left and releasing, it
		// snaps to -maxScroll + 0.1, where maxScroll is the world x of viewport 0.3 + 5 * 0.2 =
		// 1.3. A pan made right after the snap leaves it there.
		pan.MovePan(new Vector3(-3, 2, 0));
		Player.Frame();
		Assert.Equal(new Vector3(-3, 0, 0), Scroller().localPosition);
		pan.MovePan(new Vector3(-20, 0, 0));
		Player.Frame();
		pan.EndPan();
		float maxScroll = Camera.main.ViewportToWorldPoint(new Vector3(0.3f + 5 * 0.2f, 0, 0)).x;
		Assert.Equal(-maxScroll + 0.1f, Scroller().localPosition.x, 4);
		pan.MovePan(new Vector3(5, 0, 0));
		Player.Frame();
		Assert.Equal(-maxScroll + 0.1f, Scroller().localPosition.x, 4);
		// Half a second later the bar pans again. Overshooting right snaps it to world x 1.1, and
		// a later pan of -1 brings it to 0.1.
		Player.Run(0.5f);
		pan.MovePan(new Vector3(maxScroll + 1, 0, 0));
		Player.Frame();
		pan.EndPan();
		Assert.Equal(1.1f, Scroller().position.x, 4);
		Player.Run(0.5f);
		pan.MovePan(new Vector3(-1, 0, 0));
		Player.Frame();
		Assert.Equal(0.1f, Scroller().position.x, 4);
	}

	static GameObject Sticker(Vector3 viewportPoint) {
		GameObject sticker = (GameObject)Object.Instantiate(GameObject.Find("PageLoader").GetComponent<ReloadPage>().toSpawnPrefab);
		sticker.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("StoryCreator/Oggetti/Stickers/Oggetto1");
		sticker.SendMessage("SetPosition", viewportPoint);
		sticker.transform.parent = GameObject.FindGameObjectWithTag("Book").transform;
		return sticker;
	}

	[Fact]
	public void AStickerReleasedOutsideTheWorkAreaGlidesBackAndKeepsItsScaleInBounds() {
		Story("Story1", 1, 1);
		BuildStoryCreatorPage();
		Player.Frame();
		GameObject sticker = Sticker(new Vector3(1, 0.5f, 10));
		sticker.transform.localScale = new Vector3(3, 2, 1);
		// Viewport x 1 at depth 10 is expected at world x 5 * 1190 / 640, about 9.30.
		Assert.Equal(5 * 1190f / 640, sticker.transform.position.x, 4);
		sticker.GetComponent<SimplePanGesture>().BeginPan();
		sticker.GetComponent<SimplePanGesture>().EndPan();
		// On release, the scale (3, 2) is clamped to 1.5 on both axes and the sticker glides
		// inward, reaching (7, 0, 0) within half a second. A scale of 0.1 grows to 0.25 on the
		// next frame.
		Player.Frame();
		Assert.Equal(new Vector3(1.5f, 1.5f, 1), sticker.transform.localScale);
		Assert.True(sticker.transform.position.x > 7);
		Player.Run(0.5f);
		Assert.Equal(new Vector3(7, 0, 0), sticker.transform.position);
		sticker.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		Player.Frame();
		Assert.Equal(new Vector3(0.25f, 0.25f, 1), sticker.transform.localScale);
	}

	[Fact]
	public void AStickerDroppedOnTheBinIsDestroyedOnlyRightAfterTheDrag() {
		Story("Story1", 1, 1);
		BuildStoryCreatorPage();
		Player.Build(() => {
			GameObject bin = Make("Bin", null, typeof(BoxCollider));
			bin.tag = "Bin";
			bin.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.1f, 5));
			Make("Destroyer", null, typeof(AudioSource), typeof(ObjectDestroyer)).transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.1f, 16));
		});
		Player.Frame();
		GameObject sticker = Sticker(new Vector3(0.9f, 0.1f, 20));
		sticker.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		sticker.tag = "Sticker";
		// The pointer rests over the bin for a second without a drag, and the sticker survives. It
		// is destroyed only after a pan begins and ends there.
		Input.mousePosition = new Vector3(0.9f * Screen.width, 0.1f * Screen.height, 0);
		Player.Run(1);
		Assert.NotNull(GameObject.Find(sticker.name));
		sticker.GetComponent<SimplePanGesture>().BeginPan();
		sticker.GetComponent<SimplePanGesture>().EndPan();
		Player.Frame();
		Assert.Null(GameObject.Find(sticker.name));
	}
}
