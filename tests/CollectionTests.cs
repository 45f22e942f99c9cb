/*
 * Drives the collection screen, the answer gate that leads to the store, the store's buy and
 * restore flows and the saved unlock status, all through scenes assembled in code. Each build
 * helper wires its components inside Player.Build and then runs one Player.Frame, so their startup
 * code has run before any assertion. The tests share UnlockChecker status: a test seeds it with
 * SetUnlocker and UpdateDictionary before building, and reads it back through CheckItemStatus or
 * the base64 file. SceneProperties.collection carries the chosen fairy from a build or the gate
 * into the collection screen.
 */
using System.IO;
using OnePF;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;
using static Host;

public class CollectionTests : AppTest {
	/// <summary>
	/// The screen is deactivated before the fairy takes a reference to it, so only a tap or a
	/// remembered collection opens it.
	/// </summary>
	static void BuildCollection() {
		UnlockChecker.SetUnlocker();
		Player.Build(() => {
			Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
			GameObject screen = Make("PacketScreen", null, typeof(LoadCollection), typeof(CloseCollection));
			LoadCollection load = screen.GetComponent<LoadCollection>();
			load.slotPrevPrefab = MakePrefab("Slot", "Collection", typeof(SpriteRenderer), typeof(SetPositionFromCamera));
			load.storeButton = Make("StoreButton", null);
			load.packetBackground = Make("Background", null, typeof(SpriteRenderer));
			Make("Close", screen, typeof(TapGesture), typeof(AudioSource), typeof(ParticleSystem), typeof(CloseButton)).GetComponent<CloseButton>().objectToClose = screen;
			screen.SetActive(false);
			SetLoader fairy = Make("RegalBloom", null, typeof(SpriteRenderer), typeof(TapGesture), typeof(SetLoader)).GetComponent<SetLoader>();
			fairy.myFairyText = Resources.Load<TextAsset>("Collection/RegalBloom");
			fairy.PacketScreen = screen;
			fairy.Regal = true;
			fairy.lockSlot = Make("Lock", fairy.gameObject, typeof(SpriteRenderer));
			Make("Opener", null, typeof(AutoOpener)).GetComponent<AutoOpener>().ShopTutorial = Make("ShopTutorial", null);
			// GameObject.Find returns only active objects, so the tutorial has to be looked up
			// while it is still active and hidden only afterwards.
			GameObject.Find("ShopTutorial").SetActive(false);
			load.storeButton.SetActive(false);
		});
		Player.Frame();
	}

	static Transform Screen() {
		return GameObject.Find("PacketScreen").transform;
	}

	[Fact]
	public void ALockedFairyOpensItsDetailScreenWithTheStoreButton() {
		BuildCollection();
		Assert.Equal("Collection/Images/minilock", SpriteOf("Lock"));
		Assert.NotNull(GameObject.Find("ShopTutorial"));
		Tap(GameObject.Find("RegalBloom"));
		Assert.Equal(9, Screen().childCount);
		Assert.Equal("Collection/RegalBloom/Images/RegalBloom_BIG", Screen().GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Collection/Images/lock", Screen().GetChild(4).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Collection/RegalBloom/Images/RegalBloom3", Screen().GetChild(8).GetComponent<SpriteRenderer>().sprite.name);
		// Child 8 is expected at viewport x 0.4 + 2 * 0.2 = 0.8, at height 0.7 and depth 4.
		Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0.4f + 2 * 0.2f, 0.7f, 4)), Screen().GetChild(8).position);
		Assert.NotNull(GameObject.Find("StoreButton"));
		Assert.Equal("Collection/Images/RegalBackground", SpriteOf("Background"));
		// The transform is kept here because Find stops returning the screen once Close
		// deactivates it. Its child count of one then shows that the spawned children were
		// removed.
		Transform screen = Screen();
		Tap(GameObject.Find("Close"));
		Player.Run(0.5f);
		Assert.Null(GameObject.Find("PacketScreen"));
		Assert.Equal(1, screen.childCount);
	}

	[Fact]
	public void TheRememberedCollectionReopensAndTheShopTutorialShowsOnlyOnce() {
		// AlreadyUsed and RegalBloom are recorded and RegalBloom is named as the remembered
		// collection. The build then opens the screen without a tap, with the tutorial hidden, the
		// lock cleared and no store button.
		UnlockChecker.SetUnlocker();
		UnlockChecker.UpdateDictionary("AlreadyUsed");
		UnlockChecker.UpdateDictionary("RegalBloom");
		SceneProperties.collection = "RegalBloom";
		BuildCollection();
		Assert.Null(GameObject.Find("ShopTutorial"));
		Assert.Null(GameObject.Find("Lock").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("Collection/Images/unlock", Screen().GetChild(4).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(GameObject.Find("StoreButton"));
	}

	static void BuildGate() {
		Player.Build(() => {
			Make("Label", null, typeof(TextMesh), typeof(TapGesture), typeof(MoltiplicationLabel)).GetComponent<MoltiplicationLabel>().answer = "12";
			InAppCheck check = Make("Check", null, typeof(TapGesture), typeof(ParticleSystem), typeof(InAppCheck)).GetComponent<InAppCheck>();
			check.input = GameObject.Find("Label").GetComponent<MoltiplicationLabel>();
			check.NextScene = "Store";
		});
		Player.Frame();
	}

	/// <summary>
	/// One frame passes between typing and tapping Check so the label can read the keyboard text.
	/// </summary>
	static void Answer(string text) {
		Tap(GameObject.Find("Label"));
		TouchScreenKeyboard.current.text = text;
		Player.Frame();
		Tap(GameObject.Find("Check"));
	}

	static void BuildStore() {
		UnlockChecker.SetUnlocker();
		Player.Build(() => {
			StoreManager store = Make("Store", null, typeof(StoreManager)).GetComponent<StoreManager>();
			store.popupLoading = Make("Loading", null);
			store.popupAcquisto = Make("Bought", null);
			Make("Buy", null, typeof(TapGesture), typeof(PurchaseSelection)).GetComponent<PurchaseSelection>().storeManager = store;
			GameObject.Find("Buy").GetComponent<PurchaseSelection>().fairySKU = "RegalBloom";
			Make("Restore", null, typeof(TapGesture), typeof(RestoreSelection)).GetComponent<RestoreSelection>().storeManager = store;
			GameObject.Find("Bought").SetActive(false);
		});
		Player.Frame();
	}

	[Fact]
	public void TheRightAnswerOpensTheStoreWhereARestoreUnlocksTheOwnedFairies() {
		SceneProperties.collection = "RegalBloom";
		BuildGate();
		Answer("12");
		Assert.Equal("12", GameObject.Find("Label").GetComponent<TextMesh>().text);
		// A right answer clears the remembered collection, and NextScene loads within 0.02
		// seconds.
		Assert.Equal(string.Empty, SceneProperties.collection);
		Assert.Equal("Store", RunUntilLoad(0.02f));
		BuildStore();
		// Two SKUs are marked owned. The restore shows Loading for one frame and then unlocks
		// BloomixMusa, RegalTecna and RegalAisha, but not BloomixBloom.
		OpenIAB.MarkOwnedForTest("bloomixmusa", "pacchettoregal");
		Tap(GameObject.Find("Restore"));
		Player.Frame();
		Assert.NotNull(GameObject.Find("Loading"));
		Player.Frame();
		Assert.Null(GameObject.Find("Loading"));
		Assert.True(UnlockChecker.CheckItemStatus("BloomixMusa"));
		Assert.True(UnlockChecker.CheckItemStatus("RegalTecna"));
		Assert.False(UnlockChecker.CheckItemStatus("BloomixBloom"));
		Assert.True(ReadBase64(Data + "/CollectionStatus.JSON")["RegalAisha"].AsBool);
	}

	[Fact]
	public void AWrongAnswerStaysBehindTheGate() {
		SceneProperties.collection = "RegalBloom";
		BuildGate();
		Answer("13");
		// A wrong answer loads nothing within 0.1 seconds and keeps the remembered collection.
		Assert.Equal(string.Empty, RunUntilLoad(0.1f));
		Assert.Equal("RegalBloom", SceneProperties.collection);
	}

	[Fact]
	public void AnUnpaidPurchaseUnlocksNothing() {
		BuildStore();
		// No SKU is marked owned, so after the loading frame Bought stays hidden and RegalBloom
		// stays locked.
		Tap(GameObject.Find("Buy"));
		Player.Frame();
		Assert.NotNull(GameObject.Find("Loading"));
		Player.Frame();
		Assert.Null(GameObject.Find("Loading"));
		Assert.Null(GameObject.Find("Bought"));
		Assert.False(UnlockChecker.CheckItemStatus("RegalBloom"));
	}

	[Fact]
	public void TheFirstRunWritesEveryFairyLockedAndChangesPersist() {
		string file = Data + "/CollectionStatus.JSON";
		// The status file must not exist yet. SetUnlocker then writes it fresh with 13 entries,
		// and every name in Fairies is false.
		Assert.False(File.Exists(file));
		UnlockChecker.SetUnlocker();
		Assert.Equal(13, ReadBase64(file).Count);
		foreach (string fairy in Fairies) {
			Assert.False(ReadBase64(file)[fairy].AsBool);
		}
		// Free reports unlocked right after the first write.
		Assert.True(UnlockChecker.CheckItemStatus("Free"));
		// UpdateDictionary writes the base64 file and also a plain DEBUG copy, where the flag is
		// the string "true". After ResetDictionary, a new SetUnlocker load reads the fairy as
		// locked.
		UnlockChecker.UpdateDictionary("RegalMusa");
		Assert.True(ReadBase64(file)["RegalMusa"].AsBool);
		Assert.Contains("\"RegalMusa\":\"true\"", File.ReadAllText(Data + "/CollectionStatusDEBUG.JSON"));
		UnlockChecker.ResetDictionary("RegalMusa");
		UnlockChecker.SetUnlocker();
		Assert.False(UnlockChecker.CheckItemStatus("RegalMusa"));
	}
}
