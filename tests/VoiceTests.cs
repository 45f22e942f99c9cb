/*
 * Tests the voice recorder, the effects player and the story preview. The recorder reads from
 * Microphone.inputFile, writes myAudio.wav into the page folder and scales the bar while it
 * records. The player applies pitch, echo and chorus to its AudioSource, and SaveSound writes them
 * to myAudioEffects in base64 with a DEBUG copy. The preview reads those files page by page.
 * BuildRecorder and BuildPlayer only wire objects, so each test runs a frame or a tap before
 * asserting.
 */
using System;
using System.IO;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;
using static Host;

public class VoiceTests : AppTest {
	/// <summary>
	/// Finds the named object and returns its component of type T.
	/// </summary>
	static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The recorder starts inactive, and RegButton through RegistrationMenu is the way it is opened
	/// here.
	/// </summary>
	static void BuildRecorder() {
		Player.Build(() => {
			GameObject bar = Make("RecBar", null);
			Make("Bar", bar, typeof(BarHandler));
			GameObject stickerBar = Make("StickerBar", null, typeof(ChangeBarVisibility));
			stickerBar.GetComponent<ChangeBarVisibility>().menuToHide = Make("StickerMenu", null);
			GameObject recorder = Make("Recorder", null, typeof(CopyMessages));
			Make("RegButton", stickerBar, typeof(TapGesture), typeof(RegistrationMenu)).GetComponent<RegistrationMenu>().relatedMenu = recorder;
			Make("Rec", recorder, typeof(SpriteRenderer), typeof(AudioSource), typeof(TapGesture), typeof(RecordSound)).GetComponent<RecordSound>().RecBar = bar;
			GameObject effects = Make("Effects", recorder, typeof(CheckEffectsVisibility));
			effects.GetComponent<CheckEffectsVisibility>().audio = GameObject.Find("Rec").GetComponent<AudioSource>();
			Make("Effect", effects).SetActive(false);
			Make("DeleteSound", recorder, typeof(TapGesture), typeof(DeleteSound));
			recorder.SetActive(false);
		});
	}

	[Fact]
	public void ARecordingIsSavedInWholeSecondsAndCanBeDeleted() {
		string page = Story("Story1", 1, 1);
		Directory.CreateDirectory(page);
		WriteWav(Data + "/mic.wav", 3);
		Microphone.inputFile = Data + "/mic.wav";
		BuildRecorder();
		Player.Frame();
		// Opening the recorder hides RegButton and the sticker menu. Effect stays hidden while the
		// page has no recording.
		Tap(GameObject.Find("RegButton"));
		Assert.Null(GameObject.Find("RegButton"));
		Assert.Null(GameObject.Find("StickerMenu"));
		Player.Frame();
		Assert.Null(GameObject.Find("Effect"));
		Tap(GameObject.Find("Rec"));
		// After 2.5 seconds of recording the bar width is between 0.75 and 0.8, and stopping
		// freezes it there.
		Player.Run(2.5f);
		float barWidth = GameObject.Find("Bar").transform.localScale.x;
		Assert.InRange(barWidth, 0.75f, 0.8f);
		Tap(GameObject.Find("Rec"));
		Player.Run(1);
		Assert.Equal(barWidth, GameObject.Find("Bar").transform.localScale.x);
		Assert.NotNull(GameObject.Find("Effect"));
		AudioClip saved = new WWW(page + "/myAudio.wav").audioClip;
		AudioClip heard = new WWW(Data + "/mic.wav").audioClip;
		// Recording stopped after about 2.5 seconds, yet the saved clip holds 3 * 44100 = 132300
		// samples, a whole number of seconds. Sample 1000 must match the input to three decimals.
		Assert.Equal(3 * 44100, saved.samples);
		float[] savedSamples = new float[saved.samples], heardSamples = new float[heard.samples];
		saved.GetData(savedSamples, 0);
		heard.GetData(heardSamples, 0);
		Assert.Equal(heardSamples[1000], savedSamples[1000], 3);
		File.WriteAllText(page + "/myAudioEffects", "effects");
		// DeleteSound removes both the recording and its effects file.
		Tap(GameObject.Find("DeleteSound"));
		Assert.False(File.Exists(page + "/myAudio.wav"));
		Assert.False(File.Exists(page + "/myAudioEffects"));
	}

	[Fact]
	public void RecordingStopsByItselfOneSecondBeforeTheClipEnds() {
		string page = Story("Story1", 1, 1);
		BuildRecorder();
		Tap(GameObject.Find("RegButton"));
		Player.Frame();
		Tap(GameObject.Find("Rec"));
		// With no stop tap, no file exists at 8.9 seconds, and by 9.1 seconds a clip of 9 to 10
		// seconds is saved.
		Player.Run(8.9f);
		Assert.False(File.Exists(page + "/myAudio.wav"));
		Player.Run(0.2f);
		Assert.InRange(new WWW(page + "/myAudio.wav").audioClip.length, 9, 10);
	}

	static void BuildPlayer() {
		Player.Build(() => {
			// Player carries the three filters that the effect buttons toggle. Both buttons share
			// Player and sit under Buttons, which Save closes.
			Make("Player", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(AudioEchoFilter), typeof(AudioReverbFilter), typeof(AudioChorusFilter), typeof(TapGesture), typeof(PlaySound));
			ActivateEffects robot = Make("Robot", Make("Buttons", null, typeof(CopyMessages)), typeof(TapGesture), typeof(ParticleSystem), typeof(ActivateEffects)).GetComponent<ActivateEffects>();
			robot.myPlayer = GameObject.Find("Player").GetComponent<PlaySound>();
			robot.starButton = Make("Star", robot.gameObject);
			robot.canPitch = robot.echo = true;
			robot.pitch = 1.5f;
			robot.echoDelay = 300;
			ActivateEffects chorus = Make("Chorus", GameObject.Find("Buttons"), typeof(TapGesture), typeof(ParticleSystem), typeof(ActivateEffects)).GetComponent<ActivateEffects>();
			chorus.myPlayer = robot.myPlayer;
			chorus.starButton = Make("ChorusStar", chorus.gameObject);
			chorus.chorus = true;
			GameObject bar = Make("Bar", null, typeof(ChangeBarVisibility));
			bar.GetComponent<ChangeBarVisibility>().background = Make("Background", null);
			Make("Icon", bar).SetActive(false);
			SaveSound save = Make("Save", null, typeof(TapGesture), typeof(SaveSound)).GetComponent<SaveSound>();
			save.toClose = GameObject.Find("Buttons");
			save.toOpen = bar;
			save.soundEffects = robot.myPlayer;
		});
	}

	[Fact]
	public void EffectsPlayBackAndAreSaved() {
		string page = Story("Story1", 1, 1);
		WriteWav(page + "/myAudio.wav", 1);
		BuildPlayer();
		Player.Frame();
		// The first tap on Robot sets pitch 1.5, enables echo with delay 300, leaves chorus off
		// and shows Star. The second tap restores pitch 1, turns echo off and hides Star.
		Tap(GameObject.Find("Robot"));
		Assert.Equal(1.5f, Get<AudioSource>("Player").pitch);
		Assert.True(Get<AudioEchoFilter>("Player").enabled);
		Assert.Equal(300, Get<AudioEchoFilter>("Player").delay);
		Assert.False(Get<AudioChorusFilter>("Player").enabled);
		Assert.NotNull(GameObject.Find("Star"));
		Tap(GameObject.Find("Robot"));
		Assert.Equal(1, Get<AudioSource>("Player").pitch);
		Assert.False(Get<AudioEchoFilter>("Player").enabled);
		Assert.Null(GameObject.Find("Star"));
		// Robot and Chorus can be enabled together.
		Tap(GameObject.Find("Robot"));
		Tap(GameObject.Find("Chorus"));
		Assert.True(Get<AudioChorusFilter>("Player").enabled);
		Tap(GameObject.Find("Robot"));
		Assert.Equal(1.5f, Get<AudioSource>("Player").pitch);
		// Playing shows the playOff sprite, and a second tap during playback keeps it. Playback
		// has stopped 0.7 seconds later.
		Tap(GameObject.Find("Player"));
		Player.Frame();
		Assert.True(Get<AudioSource>("Player").isPlaying);
		Assert.Equal("en/StoryCreator/Images/Registrazione/p_playOff", SpriteOf("Player"));
		Tap(GameObject.Find("Player"));
		Assert.Equal("en/StoryCreator/Images/Registrazione/p_playOff", SpriteOf("Player"));
		Player.Run(0.7f);
		Assert.False(Get<AudioSource>("Player").isPlaying);
		// Saving writes echo as set with amount 300 and pitch as the string "1.5". It also closes
		// Buttons, shows Icon and removes Background.
		Tap(GameObject.Find("Save"));
		Assert.True(ReadBase64(page + "/myAudioEffects")["echo"]["set"].AsBool);
		Assert.Equal(300, ReadBase64(page + "/myAudioEffects")["echo"]["amount"].AsInt);
		Assert.Contains("\"pitch\":\"1.5\"", File.ReadAllText(page + "/myAudioEffectsDEBUG"));
		Assert.Null(GameObject.Find("Robot"));
		Assert.NotNull(GameObject.Find("Icon"));
		Assert.Null(GameObject.Find("Background"));
	}

	[Fact]
	public void PreviewPlaysEachPageWithItsEffectsAndWaitsForItsRecording() {
		Story("Story1", 2, 2);
		Player.Build(() => {
			StartPreview start = Make("Preview", null, typeof(AudioSource), typeof(ParticleSystem), typeof(TapGesture), typeof(StartPreview)).GetComponent<StartPreview>();
			start.NextScene = "Preview";
			start.endStory = true;
		});
		Player.Frame();
		Tap(GameObject.Find("Preview"));
		Assert.Equal("Preview", RunUntilLoad(1.1f));
		// StartPreview sets closingProject, and it stays set until the preview reaches its end
		// prompt.
		Assert.True(SceneProperties.closingProject);
		Directory.CreateDirectory(Data + "/Story1/Page2");
		WriteWav(Data + "/Story1/Page1/myAudio.wav", 4);
		WriteWav(Data + "/Story1/Page2/myAudio.wav", 6);
		// Both pages get echo off and chorus "True". Pitch is 1.5 on page 1 and 0.7 on page 2, and
		// page 2 also holds one sticker object.
		SimpleJSON.JSONClass effects = new SimpleJSON.JSONClass();
		effects["echo"].Add("set", "False");
		effects["pitch"] = "1.5";
		effects["chorus"] = "True";
		File.WriteAllText(Data + "/Story1/Page1/myAudioEffects", effects.SaveToBase64());
		effects["pitch"] = "0.7";
		File.WriteAllText(Data + "/Story1/Page2/myAudioEffects", effects.SaveToBase64());
		File.WriteAllText(Data + "/Story1/Page2/ObjectStatus", SimpleJSON.JSON.Parse("{\"objects\":[\"a\"],\"a\":{\"folder\":\"Oggetti\",\"image\":\"Oggetto1\"}}").SaveToBase64());
		Player.Build(() => {
			Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
			Make("Book", null).tag = "Book";
			GameObject sticker = MakePrefab("Sticker", "Sticker", typeof(SpriteRenderer), typeof(BoxCollider), typeof(DataFolder));
			Make("Reloader", null, typeof(ReloadPage)).GetComponent<ReloadPage>().toSpawnPrefab = sticker;
			GameObject sound = Make("Sound", null, typeof(AudioSource), typeof(AudioEchoFilter), typeof(AudioReverbFilter), typeof(AudioChorusFilter), typeof(PreviewPlaySound));
			sound.GetComponent<PreviewPlaySound>().audioFile = sound.GetComponent<AudioSource>();
			PreviewHandler handler = Make("Handler", null, typeof(AudioSource), typeof(PreviewHandler)).GetComponent<PreviewHandler>();
			handler.reloader = GameObject.Find("Reloader").GetComponent<ReloadPage>();
			handler.sound = sound.GetComponent<PreviewPlaySound>();
			handler.popup = Make("Popup", null);
			Make("Yes", handler.popup).SetActive(false);
			Make("End", null, typeof(TapGesture), typeof(EndPreview)).GetComponent<EndPreview>().NextScene = "StoriesMenu";
		});
		// Two frames let the handler start page 1, which plays with chorus on.
		Player.Frame();
		Player.Frame();
		Assert.Equal(1, SceneProperties.workingPage);
		Assert.True(Get<AudioChorusFilter>("Sound").enabled);
		Assert.True(Get<AudioSource>("Sound").isPlaying);
		// Page 1's recording keeps the preview there at 2.5 seconds. By 4 seconds it has moved to
		// page 2 and spawned that page's one sticker.
		Player.Run(2.5f);
		Assert.Equal(1, SceneProperties.workingPage);
		Player.Run(1.5f);
		Assert.Equal(2, SceneProperties.workingPage);
		Assert.Equal(1, GameObject.FindGameObjectWithTag("Book").transform.childCount);
		Player.Frame();
		Assert.Equal(6, Get<AudioSource>("Sound").clip.length, 2);
		// Page 2's clip is 6 seconds long. The Yes prompt is still hidden 8 seconds later and
		// appears within 2 more, with closingProject cleared. End then loads StoriesMenu.
		Player.Run(8);
		Assert.Null(GameObject.Find("Yes"));
		Player.Run(2);
		Assert.NotNull(GameObject.Find("Yes"));
		Assert.False(SceneProperties.closingProject);
		Tap(GameObject.Find("End"));
		Assert.Equal("StoriesMenu", RunUntilLoad(0.02f));
	}
}
