// The host's part, which Unity plays on a device: builds a scene's objects and sets their fields as the
// scene file would (the scenes are not here), runs frames and delivers taps. The app's own scripts do
// the work.
using System;
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;

/// <summary>
/// Helpers that stand in for the scene files. Each Build method wires the objects and fields a
/// scene would hold, and Tap and RunUntilLoad drive those objects from Program.
/// </summary>
public static class Host {
	/// <summary>
	/// Components are added after parenting, in the order given. A null parent leaves the object at
	/// the scene root.
	/// </summary>
	public static GameObject Make(string name, GameObject parent, params Type[] components) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		foreach (Type component in components) {
			go.AddComponent(component);
		}
		return go;
	}

	/// <summary>
	/// Works like Make, but the object comes from Player.Prefab and gets its tag before its
	/// components. Scripts receive it through prefab fields such as toSpawnPrefab.
	/// </summary>
	public static GameObject MakePrefab(string name, string tag, params Type[] components) {
		GameObject prefab = Player.Prefab(name);
		prefab.tag = tag;
		foreach (Type component in components) {
			prefab.AddComponent(component);
		}
		return prefab;
	}

	/// <summary>
	/// Raises the button's TapGesture.Tapped event, so every handler the scripts attached runs
	/// before Tap returns.
	/// </summary>
	public static void Tap(GameObject button) {
		button.GetComponent<TapGesture>().Tap();
	}

	/// <summary>
	/// Runs frames until the app loads a scene, for at most the given seconds; answers its name, or
	/// an empty string.
	/// </summary>
	public static string RunUntilLoad(float seconds) {
		// With Time.deltaTime fixed at 0.02, two seconds allows about 100 frames. The name
		// returned is whatever Application.LoadLevel last stored.
		for (int i = 0; i < seconds / Time.deltaTime; i++) {
			if (Player.Frame()) {
				return Application.loadedLevelName;
			}
		}
		return string.Empty;
	}

	public static void BuildMenu() {
		Player.Build(() => {
			// 120000 mono samples at 1000 Hz make a clip 120 seconds long, since AudioClip.length
			// is samples divided by frequency.
			GameObject music = MakePrefab("MusicPlayer", "MusicPlayer", typeof(AudioSource), typeof(HandleMusic), typeof(DontDestroyObject));
			music.GetComponent<AudioSource>().clip = AudioClip.Create("Music", 120000, 1, 1000, false, false);
			GenerateSingle single = Make("GenerateSingle", null, typeof(GenerateSingle)).GetComponent<GenerateSingle>();
			single.musicBackground = music;
			single.flurryLogger = MakePrefab("FlurryLogger", "FlurryLogger", typeof(FlurryLog), typeof(DontDestroyObject));
			// Sprites from Resources.Load are placeholders named by their resource path, so the
			// sprite name Program prints for this button is a path.
			GameObject story = Make("StoryButton", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(TapGesture), typeof(StoryPreparation));
			StoryPreparation preparation = story.GetComponent<StoryPreparation>();
			// Program expects the StoryCreatorPage scene after tapping this button and plays it
			// with BuildStoryCreatorPage.
			preparation.NxtScene = "StoryCreatorPage";
			preparation.newStory = Resources.Load<Sprite>("Menu/Images/NewStory");
			preparation.continueStory = Resources.Load<Sprite>("Menu/Images/continuaStoria");
			Make("StaticClasses", null, typeof(ActivateStaticClasses)).GetComponent<ActivateStaticClasses>().newStoryButton = story;
		});
	}

	public static void BuildStoryCreatorPage() {
		Player.Build(() => {
			GameObject camera = Make("Main Camera", null, typeof(Camera));
			// MainCamera is the tag Unity's Camera.main looks for, and SetPositionFromCamera
			// places objects through Camera.main.
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			// An empty object tagged Book. Program reads the placed sticker as its first child.
			Make("Book", null).tag = "Book";
			GameObject area = Make("WorkArea", null, typeof(SpriteRenderer));
			area.tag = "WorkArea";
			area.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("StoryCreator/Images/WorkArea");
			// The placeholder sprite is one unit square, so this scale makes the work area 14 by 8
			// world units. It sits 22 units in front of the camera, which is at z -10.
			area.transform.localScale = new Vector3(14, 8, 1);
			area.transform.position = new Vector3(0, 0, 12);
			// This one sticker prefab serves both ReloadPage and StickerSpawn below.
			GameObject sticker = MakePrefab("Sticker", "Sticker", typeof(SpriteRenderer), typeof(BoxCollider), typeof(DataFolder), typeof(SetPositionFromCamera), typeof(SimplePanGesture), typeof(CheckWorkSpace), typeof(AllowDestroyer));
			Make("PageLoader", null, typeof(ReloadPage)).GetComponent<ReloadPage>().toSpawnPrefab = sticker;
			Make("PageNumber", null, typeof(TextMesh), typeof(ShowPageNumber));
			GameObject changer = Make("PageChangerContainer", null, typeof(HandlerPageView));
			// PageButton parents both buttons to the container, so the Find calls just below reach
			// them by name.
			changer.GetComponent<HandlerPageView>().backButton = PageButton("Back", changer);
			changer.GetComponent<HandlerPageView>().forwardButton = PageButton("Forward", changer);
			GameObject.Find("Back").GetComponent<ChangePage>().back = true;
			GameObject.Find("Forward").GetComponent<ChangePage>().forward = true;
			// The inner Make runs first, so CreatePage is made as the child of a new
			// CreateContainer.
			Make("CreatePage", Make("CreateContainer", null, typeof(CheckCreateVisibility)), typeof(TapGesture), typeof(CreatePage));
			GameObject bar = Make("BottomBar", null, typeof(CopyMessages));
			GameObject menu = Make("StickerMenu", null, typeof(SimplePanGesture), typeof(MovementLocker), typeof(StickerLoader));
			GameObject scroller = Make("Scroller", menu);
			scroller.tag = "Scroller";
			// MovementLocker and StickerLoader share the same Scroller child of the menu.
			menu.GetComponent<MovementLocker>().iconContainer = scroller.transform;
			StickerLoader loader = menu.GetComponent<StickerLoader>();
			loader.scroller = scroller;
			loader.bottomBar = bar;
			loader.slotPrevPrefab = MakePrefab("Icon", "Untagged", typeof(SpriteRenderer), typeof(SetPositionFromCamera), typeof(TapGesture), typeof(StickerSpawn));
			loader.slotPrevPrefab.GetComponent<StickerSpawn>().toSpawnPrefab = sticker;
			loader.iconScreenPrefab = MakePrefab("Shade", "Untagged", typeof(SpriteRenderer), typeof(SetPositionFromCamera));
			// The menu is turned off only after all its fields are set. Program looks up the
			// Scroller by tag only after tapping a category.
			menu.SetActive(false);
			// Each category button goes under BottomBar and gets a Star child. Its text comes from
			// Resources/StoryCreator/<category> as .json or .txt, and is null when neither file
			// exists.
			foreach (string category in new[] { "Personaggi", "Oggetti", "Sfondi" }) {
				StickerMenu button = Make(category, bar, typeof(TapGesture), typeof(StickerMenu)).GetComponent<StickerMenu>();
				button.relatedMenu = loader;
				button.JSONload = Resources.Load<TextAsset>("StoryCreator/" + category);
				button.starButton = Make("Star", button.gameObject);
			}
			// Saving leads back to the Menu scene, whose name RunUntilLoad then reports.
			Make("SaveAndBack", null, typeof(AudioSource), typeof(ParticleSystem), typeof(TapGesture), typeof(SaveAndBack)).GetComponent<SaveAndBack>().NxtScene = "Menu";
		});
	}

	static GameObject PageButton(string name, GameObject parent) {
		GameObject button = Make(name, parent, typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(TapGesture), typeof(ChangePage));
		// ChangePage gets the button's own ParticleSystem, made by the Make call above.
		button.GetComponent<ChangePage>().mySystem = button.GetComponent<ParticleSystem>();
		return button;
	}
}
