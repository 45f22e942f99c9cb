/*
 * Loads a page's recorded WAV from persistent storage and plays it once the clip is ready, with
 * pitch, echo, reverb and chorus set through filters on the same object. ActivateSound starts the
 * load, and Update polls until the clip is ready, then hands it to the AudioSource. The effect
 * fields track the filters so that GetEffects can return the current settings as JSON with echo
 * set and amount, pitch, reverber and chorus keys.
 */
using UnityEngine;

public class PreviewPlaySound : MonoBehaviour {


	public AudioSource audioFile;
	private AudioClip mySound;
	private bool canPlay;
	private bool echo=false;
	private bool reverber=false;
	private bool chorus=false;

	private float pitch=1.0f;
	private float echoDelay=500.0f;

	// Use this for initialization
	void Start () {
		audioFile=GetComponent<AudioSource>();
	}

	void Update(){
		if(canPlay && mySound.isReadyToPlay){
			playSound();
		}
	}

	public void ActivateSound(){

		// A request made while audio is still playing is ignored, so the current sound is not cut
		// off.
		if(!audioFile.isPlaying){
			canPlay=true;
			string URL=Application.persistentDataPath+"/"+SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudio.wav";
			WWW loader=new WWW("file://"+URL);
			Debug.Log("path "+URL);
			mySound=loader.audioClip;
		}

	}

	private void playSound(){
		canPlay=false;
		Debug.Log("my sound "+mySound);
		audioFile.clip=mySound;
		audioFile.Play();
	}
	
	public void ActivatePitch(float pitchAmount){
		pitch=pitchAmount;
		audioFile.pitch=pitchAmount;
	}
	
	public void ActivateEcho(int echoAmount){
		echoDelay=echoAmount;
		echo=true;
		GetComponent<AudioEchoFilter>().enabled=true;
		GetComponent<AudioEchoFilter>().delay=echoAmount;
	}
	
	public void ActivateReverber(){
		reverber=true;
		GetComponent<AudioReverbFilter>().enabled=true;
	}
	
	public void ActivateChorus(){
		chorus=true;
		GetComponent<AudioChorusFilter>().enabled=true;
	}
	
	public void DeactivatePitch(){
		pitch=1.0f;
		audioFile.pitch=1.0f;
	}
	
	public void DeactivateEcho(){
		echoDelay=500.0f;
		echo=false;
		GetComponent<AudioEchoFilter>().enabled=false;
		GetComponent<AudioEchoFilter>().delay=echoDelay;
	}
	
	public void DeactivateReverber(){
		reverber=false;
		GetComponent<AudioReverbFilter>().enabled=false;
	}
	
	public void DeactivateChorus(){
		chorus=false;
		GetComponent<AudioChorusFilter>().enabled=false;
	}

	public SimpleJSON.JSONClass GetEffects(){
		
		SimpleJSON.JSONClass effects=new SimpleJSON.JSONClass();
		effects["echo"].Add("set",echo.ToString());
		effects["echo"].Add("amount",echoDelay.ToString());
		effects["pitch"]=pitch.ToString();
		effects["reverber"]=reverber.ToString();
		effects["chorus"]=chorus.ToString();

		return effects;
	}

}
