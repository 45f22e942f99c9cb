/*
 * Play button for the current page's recording and owner of its effect state. Start loads the
 * localized sprites and attaches myAudio.wav if it exists. A tap while nothing plays reloads that
 * file through WWW, and Update starts it once it is ready. ActivateEffects calls the Activate and
 * Deactivate methods, which change the AudioSource and its filters at once and store the settings
 * that GetEffects returns as JSON.
 */
using UnityEngine;

using TouchScript.Gestures;

public class PlaySound : MonoBehaviour {
	
	public Sprite playButton;
	public Sprite playingButton;

	private AudioSource audioFile;
	private AudioClip mySound;
	bool canPlay;
	
	bool echo;
	bool reverber;
	bool chorus;
	
	string language;
	
	/// <summary>
	/// Neutral values; the Deactivate methods restore them, and GetEffects reports them when an
	/// effect is off.
	/// </summary>
	float pitch = 1;
	float echoDelay = 500;
	
	
	// Use this for initialization
	void Start () {
		audioFile = GetComponent<AudioSource> ();

		language = LanguageGrabber.GetLanguage();
		// Italian assets sit at the Resources root, and other languages under a folder named by
		// their code: "en" gives "en/StoryCreator/...".
		if(language == "it"){
			language = string.Empty;
		}else{
			language+="/";
		}

		playButton = Resources.Load<Sprite>(language+"StoryCreator/Images/Registrazione/p_playOn");
		playingButton = Resources.Load<Sprite>(language+"StoryCreator/Images/Registrazione/p_playOff");
		GetComponent<SpriteRenderer> ().sprite = playButton;

		string path = Application.persistentDataPath+ "/" +SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudio.wav";
		
		if(System.IO.File.Exists(path)){
			// WWW loads asynchronously, so the clip assigned here may still be loading.
			WWW www = new WWW ("file://" + path);	
			audioFile.clip = www.audioClip;
		}else{
			audioFile.clip = null;
		}

	}
	
	void Update(){
		// The && short-circuits, so mySound is not read before a tap sets canPlay; playSound
		// clears canPlay, so each load plays once.
		if (canPlay && mySound.isReadyToPlay) {
			playSound();
		}
	}
	
	void OnEnable()  { 
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}
	
	void pressedHandler(object sender, System.EventArgs e)
	{
		// Taps while audio plays are ignored; each accepted tap reloads the file, so a newer
		// recording is picked up.
		if (!audioFile.isPlaying) {
			GetComponent<SpriteRenderer>().sprite = playButton;
			
			canPlay = true;		
			string path = Application.persistentDataPath+ "/" +SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudio.wav";
			WWW www = new WWW ("file://" + path);	
			Debug.Log ("path " + path);
			mySound = www.audioClip;
		}
	}
	
	void playSound(){
		GetComponent<SpriteRenderer> ().sprite = playingButton;
		canPlay = false;
		Debug.Log ("my sound " + mySound);
		
		audioFile.clip = mySound;
		audioFile.Play ();
		
	}
	
	public void ActivatePitch(float pitchAmount){
		pitch = pitchAmount;
		audioFile.pitch = pitchAmount;
	}
	
	public void ActivateEcho(int echoAmount){
		echoDelay = echoAmount;
		echo = true;
		// This GameObject needs AudioEchoFilter, AudioReverbFilter and AudioChorusFilter
		// components for these methods.
		GetComponent<AudioEchoFilter> ().enabled = true;
		// AudioEchoFilter.delay is in milliseconds; 500 is the default restored on deactivation.
		GetComponent<AudioEchoFilter> ().delay = echoAmount;
	}
	
	public void ActivateReverber(){
		reverber = true;
		GetComponent<AudioReverbFilter> ().enabled = true;
	}
	
	public void ActivateChorus(){
		chorus = true;
		GetComponent<AudioChorusFilter> ().enabled = true;
	}
	
	public void DeactivatePitch(){
		pitch = 1;
		audioFile.pitch = 1;
	}
	
	public void DeactivateEcho(){
		echoDelay = 500;
		echo = false;
		GetComponent<AudioEchoFilter> ().enabled = false;
		GetComponent<AudioEchoFilter> ().delay = echoDelay;
	}
	
	public void DeactivateReverber(){
		reverber = false;
		GetComponent<AudioReverbFilter> ().enabled = false;
	}
	
	public void DeactivateChorus(){
		chorus = false;
		GetComponent<AudioChorusFilter> ().enabled = false;
	}

	/// <summary>
	/// Example: echo on at 300 with the rest off gives
	/// {"echo":{"set":"True","amount":"300"},"pitch":"1","reverber":"False","chorus":"False"},
	/// since bool.ToString yields "True" or "False".
	/// </summary>
	public SimpleJSON.JSONClass GetEffects(){
		SimpleJSON.JSONClass propClass = new SimpleJSON.JSONClass ();
		// With SimpleJSON, calling Add on a missing key creates the nested echo object.
		propClass ["echo"].Add ("set", echo.ToString ());
		propClass ["echo"].Add ("amount", echoDelay.ToString ());

		propClass ["pitch"] = pitch.ToString ();
		propClass ["reverber"] = reverber.ToString ();
		propClass ["chorus"] = chorus.ToString ();

		return propClass;
	}
	
}
