/*
 * Record button for the current page. A tap starts a non-looping microphone capture of up to
 * regLength seconds at 44100 Hz and starts the bar under RecBar. A second tap, or FixedUpdate one
 * second before the limit, stops it. The clip is then cut to the elapsed whole seconds, saved with
 * SavWav in the page folder, and ancestors are asked to show the effect buttons.
 */
using UnityEngine;

using TouchScript.Gestures;


public class RecordSound : MonoBehaviour {

	public Sprite recButton;
	public Sprite stopButton;

	string language;
	int samplePerSecond = 44100;
	public int regLength = 10;
	bool registring;
	float startRecording;

	private AudioSource audioFile;

	public GameObject RecBar;

	void OnEnable(){
		// RequireReceiver makes Unity log an error if nothing under RecBar handles SetRecLength.
		RecBar.BroadcastMessage ("SetRecLength", regLength, SendMessageOptions.RequireReceiver);
		GetComponent<TapGesture>().Tapped += pressedHandler;

		language = LanguageGrabber.GetLanguage();
		if(language == "it"){
			language = string.Empty;
		}else{
			language+="/";
		}
		recButton = Resources.Load<Sprite>(language+"StoryCreator/Images/Registrazione/p_rec");
	}

	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}


	void FixedUpdate () {
		if (registring) {
			// The one-second margin keeps finalRec within regLength: starting at 3 with regLength
			// 10, the stop comes near 12, elapsed about 9.02, and finalRec is 10, the clip's full
			// length.
			if(startRecording+regLength-1 <= Time.time){
				pressedHandler(null,null);
			}
		}
	}

	void pressedHandler(object sender, System.EventArgs e)
	{
		if(!registring){
			RecBar.BroadcastMessage("RecStarted",SendMessageOptions.RequireReceiver);
			startRecording = Time.time;
			registring = true;
			GetComponent<SpriteRenderer>().sprite = stopButton;
			audioFile = GetComponent<AudioSource>();
			// null picks the default microphone; false stops the capture by itself after regLength
			// seconds.
			audioFile.clip = Microphone.Start(null,false,regLength,samplePerSecond);
		}else{
			RecBar.BroadcastMessage("RecStopped",SendMessageOptions.RequireReceiver);
			SendMessageUpwards("ActivateButtonEffectsCopy",SendMessageOptions.RequireReceiver);
			registring = false;
			Microphone.End(null);
			GetComponent<SpriteRenderer>().sprite = recButton;
			// Rounded up: a 4.3-second take keeps 5 seconds of samples.
			int finalRec = Mathf.CeilToInt(Time.time - startRecording);
			Debug.Log ("recording duration "+finalRec);
			
			//a questo punto, prendo tutti i campioni registrati (calcolati a 44KHZ)
			//e scorrendoli uno per uno li salvo nel vettore solo se il loro indice
			//fa parte dei sample che voglio
			
			float[] samples2 = new float[GetComponent<AudioSource>().clip.samples*GetComponent<AudioSource>().clip.channels];
			audio.clip.GetData(samples2,0);
			Debug.Log("durata audio "+finalRec*samplePerSecond + " sample number "+samples2.Length);
			// finalRec × 44100 values are copied from the start, so 5 seconds gives 220500.
			float[] allSample = new float[finalRec*samplePerSecond];
			for(int i=0;i<(finalRec*samplePerSecond);i++){
				allSample[i] = samples2[i];
			}
			// The new clip copies the microphone clip's channels and frequency; true and false are
			// the 3D and stream flags.
			AudioClip registration = AudioClip.Create("registration",allSample.Length,GetComponent<AudioSource>().clip.channels,GetComponent<AudioSource>().clip.frequency,true,false);
			registration.SetData(allSample, 0);
			// No extension here; PlaySound and DeleteSound use myAudio.wav in this folder.
			string path = Application.persistentDataPath+ "/" +SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudio";
			SavWav.Save (path, registration);
		}
	}
}
