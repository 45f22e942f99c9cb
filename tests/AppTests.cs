/*
 * Runs app behaviours through the stub player loop. Each test builds objects with Player.Build,
 * runs a frame so Start has run, then acts by taps, messages, held keys, culture changes or
 * elapsed time. It checks what shows through found objects, sprites, audio state, SceneProperties
 * and captured console output. GameObject.Find only returns objects active in the hierarchy, so
 * Assert.Null on Find means the object is hidden or destroyed. AppTest's constructor resets the
 * scene and shared state before each test.
 */
using System.Globalization;
using System.Reflection;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;
using static Host;

public class AppTests : AppTest {
	[Fact]
	public void ASceneButtonTellsTheLoggerItsSectionAndLoadsIt() {
		// While Build runs, Sync returns at once, so fields and tags set here are in place before
		// any Awake or OnEnable, which run when Build syncs the root objects.
		Player.Build(() => {
			Make("Logger", null, typeof(FlurryLog)).tag = "FlurryLogger";
			Make("Go", null, typeof(TapGesture), typeof(AudioSource), typeof(ParticleSystem), typeof(SwitchSceneHandler)).GetComponent<SwitchSceneHandler>().NextScene = "Menu";
		});
		Player.Frame();
		// The message reaches every MonoBehaviour on Go with a SetNextScene method and replaces
		// the Menu set at build, so Collection is the scene expected below.
		GameObject.Find("Go").SendMessage("SetNextScene", "Collection");
		Tap(GameObject.Find("Go"));
		string scene = null;
		// The Italian log text is written to the console during the frames, so they run inside
		// Captured; the scene RunUntilLoad returns is kept for the next assert.
		Assert.Contains("Entrata sezione collezione", Captured(() => scene = RunUntilLoad(1.1f)));
		Assert.Equal("Collection", scene);
		Assert.Equal("Collection", SceneProperties.collection);
	}

	[Fact]
	public void TheMusicButtonsToggleTheMusicAndItsIcon() {
		BuildMenu();
		Player.Build(() => {
			MasterAudioManager master = Make("Master", null, typeof(SpriteRenderer), typeof(TapGesture), typeof(MasterAudioManager)).GetComponent<MasterAudioManager>();
			master.musicOn = Resources.Load<Sprite>("Menu/Images/musicOn");
			master.musicOff = Resources.Load<Sprite>("Menu/Images/musicOff");
			Make("PlayStop", null, typeof(TapGesture), typeof(PlayStopMusicButton));
		});
		Player.Frame();
		AudioSource music = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<AudioSource>();
		Assert.Equal("Menu/Images/musicOn", SpriteOf("Master"));
		Tap(GameObject.Find("Master"));
		Assert.False(SceneProperties.playMusic);
		Assert.Equal("Menu/Images/musicOff", SpriteOf("Master"));
		Assert.False(music.isPlaying);
		// PlayStop is expected to leave the music off while Master has muted it, and to stop it
		// once Master has turned it back on.
		Tap(GameObject.Find("PlayStop"));
		Assert.False(music.isPlaying);
		Tap(GameObject.Find("Master"));
		Assert.True(music.isPlaying);
		Tap(GameObject.Find("PlayStop"));
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting() {
		Player.Build(() => {
			GameObject popup = Make("Closure", null, typeof(HandleGameClosure));
			// Yes and No start inactive, so Find cannot see them until the Escape frame shows
			// them; after No is tapped, Yes must be hidden again.
			Make("Yes", popup, typeof(TapGesture), typeof(GameCloser)).SetActive(false);
			Make("No", popup, typeof(TapGesture), typeof(GameNotClose)).SetActive(false);
		});
		Player.Frame();
		// Escape counts as held only for the frame that follows, and it is cleared before the tap
		// on No.
		Input.keysHeld.Add(KeyCode.Escape);
		Player.Frame();
		Input.keysHeld.Clear();
		Tap(GameObject.Find("No"));
		Assert.Null(GameObject.Find("Yes"));
		Input.keysHeld.Add(KeyCode.Escape);
		Player.Frame();
		// Quitting is observed as the text Application.Quit on the console.
		Assert.Contains("Application.Quit", Captured(() => Tap(GameObject.Find("Yes"))));
		// Build can add to a running scene; ImmediateClose wakes when Build syncs it, runs Start
		// in the next frame, and is expected to quit there.
		Player.Build(() => Make("Immediate", null, typeof(ImmediateClose)));
		Assert.Contains("Application.Quit", Captured(() => Player.Frame()));
	}

	[Fact]
	public void TutorialsAndHelpOpenAndClose() {
		Player.Build(() => {
			Make("TutorialChild", Make("Tutorial", null, typeof(TapGesture), typeof(ActivateTutorial)));
			GameObject.Find("Tutorial").GetComponent<ActivateTutorial>().tutorialScreen = Make("TutorialScreen", null);
			ActivateRecTutorial rec = Make("RecHelp", null, typeof(TapGesture), typeof(ActivateRecTutorial)).GetComponent<ActivateRecTutorial>();
			rec.tutorialScreen = Make("RecScreen", null);
			rec.recTutorial = Make("RecTutorial", null);
			rec.buttonsStatus = Make("Effects", null, typeof(AudioSource), typeof(CheckEffectsVisibility)).GetComponent<CheckEffectsVisibility>();
			rec.buttonsStatus.audio = rec.buttonsStatus.GetComponent<AudioSource>();
			Make("Help", null, typeof(TapGesture), typeof(HandleFirstTimeHelp));
			ShowPopup info = Make("Info", null, typeof(TapGesture), typeof(ShowPopup)).GetComponent<ShowPopup>();
			info.popup = Make("Popup", null);
			Make("PopupChild", info.popup).SetActive(false);
			// Deactivating inside Build means these objects never wake before the first frame, and
			// Find returns null for them until a tap shows them.
			foreach (string hidden in new[] { "TutorialScreen", "RecScreen", "RecTutorial", "Popup" }) {
				GameObject.Find(hidden).SetActive(false);
			}
		});
		Player.Frame();
		Assert.Null(GameObject.Find("TutorialChild"));
		// With workingPage 0 the tap must show nothing; with page 1 the same tap shows
		// TutorialScreen.
		Tap(GameObject.Find("Tutorial"));
		Assert.Null(GameObject.Find("TutorialScreen"));
		SceneProperties.workingPage = 1;
		Tap(GameObject.Find("Tutorial"));
		Assert.NotNull(GameObject.Find("TutorialScreen"));
		Tap(GameObject.Find("RecHelp"));
		Assert.NotNull(GameObject.Find("RecScreen"));
		Assert.Null(GameObject.Find("RecTutorial"));
		Tap(GameObject.Find("RecHelp"));
		Assert.Null(GameObject.Find("RecScreen"));
		// Only after ActivateButtonEffects does the RecHelp tap show RecTutorial rather than leave
		// it hidden.
		GameObject.Find("Effects").SendMessage("ActivateButtonEffects");
		Tap(GameObject.Find("RecHelp"));
		Assert.NotNull(GameObject.Find("RecTutorial"));
		Tap(GameObject.Find("Help"));
		Assert.Null(GameObject.Find("Help"));
		Tap(GameObject.Find("Info"));
		Assert.NotNull(GameObject.Find("PopupChild"));
	}

	/// <summary>
	/// GetField with these flags finds only non-public fields declared on the component's own type
	/// or public ones; for any other name it returns null and SetValue throws
	/// NullReferenceException.
	/// </summary>
	static void SetSerialized(Component component, string field, object value) {
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	[Fact]
	public void TranslatedSpritesFollowTheDeviceLanguage() {
		// A German culture is expected to fall back to en; the Polish culture then selects pl
		// asset paths.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Assert.Equal("en", LanguageGrabber.GetLanguage());
		CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
		Player.Build(() => {
			Make("Title", null, typeof(SpriteRenderer), typeof(UseLanguageAsset)).GetComponent<UseLanguageAsset>().myAssteFolder = "Menu/Images/Title";
			SetSerialized(Make("Special", null, typeof(SpriteRenderer), typeof(SpecialUseLanguageAsset)).GetComponent<SpecialUseLanguageAsset>(), "myAssetFolder", "Menu/Images/Title");
			SetSerialized(Make("Language", null, typeof(TextMesh), typeof(LanguageManager)).GetComponent<LanguageManager>(), "allowedLanguage", new[] { "Polish" });
		});
		Player.Frame();
		Assert.Equal("pl/Menu/Images/Title", SpriteOf("Title"));
		Assert.Equal("pl/Menu/Images/Title", SpriteOf("Special"));
		Assert.Equal("pl", GameObject.Find("Language").GetComponent<TextMesh>().text);
		// Under an Italian culture both renderers are expected to stay without a sprite, even the
		// one given an asset folder.
		CultureInfo.CurrentCulture = new CultureInfo("it-IT");
		Player.Build(() => {
			Make("Italian", null, typeof(SpriteRenderer), typeof(UseLanguageAsset));
			SetSerialized(Make("ItalianSpecial", null, typeof(SpriteRenderer), typeof(SpecialUseLanguageAsset)).GetComponent<SpecialUseLanguageAsset>(), "myAssetFolder", "Menu/Images/Title");
		});
		Player.Frame();
		Assert.Null(GameObject.Find("Italian").GetComponent<SpriteRenderer>().sprite);
		Assert.Null(GameObject.Find("ItalianSpecial").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void SmallBehavioursMoveResizeLogAndStay() {
		// 2380 is twice the 1190 that AppTest sets, and the first frame must log this width.
		Screen.width = 2380;
		Player.Build(() => {
			Make("Idle", null, typeof(IdleMovement));
			Make("Spinner", null, typeof(RotateLoading)).GetComponent<RotateLoading>().speedRotation = 90;
			Make("Resize", null, typeof(ResizeComponent));
			Make("Resolution", null, typeof(CheckScreenRes));
			Make("Video", null, typeof(VideoPlayer));
			Make("Web", null, typeof(TapGesture), typeof(WebOpener)).GetComponent<WebOpener>().urlGoogle = "https://example.com/app";
			Make("Kept", null, typeof(DontDestroyObject));
		});
		string log = Captured(() => Player.Frame());
		Assert.Contains("Screen W 2380", log);
		// One Update at 90 degrees a second gives 90 times deltaTime about z, compared to 3
		// decimal places.
		Assert.Equal(90 * Time.deltaTime, GameObject.Find("Spinner").transform.eulerAngles.z, 3);
		Assert.Contains(Data + "/RegalFairy_APP_Oblavan_ITA.mp4", log);
		Assert.Contains("https://example.com/app", Captured(() => Tap(GameObject.Find("Web"))));
		Assert.Equal(new Vector3(2, 1, 1), GameObject.Find("Resize").transform.localScale);
		// Run plays round(seconds / deltaTime) frames; Idle's height is sampled after 5.1 seconds
		// and must change within 0.1 seconds more.
		Player.Run(5.1f);
		float y = GameObject.Find("Idle").transform.position.y;
		Player.Run(0.1f);
		Assert.NotEqual(y, GameObject.Find("Idle").transform.position.y);
		// Once a load is requested, the next Frame removes every root object not marked keep, so
		// Idle goes and Kept must stay.
		Application.LoadLevel("Menu");
		Player.Frame();
		Assert.Null(GameObject.Find("Idle"));
		Assert.NotNull(GameObject.Find("Kept"));
	}
}
