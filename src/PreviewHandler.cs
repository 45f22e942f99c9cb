/*
 * Plays a story preview page by page: it copies the preview story and page count into
 * SceneProperties, then each step advances workingPage, applies that page's saved audio effects
 * and sound if its effects file exists, and asks the reloader to refresh the page. A step is
 * rescheduled every two seconds until the current sound stops, so each page waits for its audio to
 * finish. After the last page, if closingProject is set, it clears the flag and, once the audio
 * ends, shows the popup's children and plays this object's sound.
 */
using UnityEngine;

public class PreviewHandler : MonoBehaviour {

	public ReloadPage reloader;
	public PreviewPlaySound sound;
	public GameObject popup;

	private float changePageDuration=2.0f;

	// Use this for initialization
	void Start () {
		SceneProperties.workingStory=SceneProperties.previewStory;
		SceneProperties.maxPages=SceneProperties.prevMaxPages;
		// Starts at 0 because SwitchPage increments first, so the first page shown is Page1.
		SceneProperties.workingPage=0;
		SwitchPage();
	}

	private void SwitchPage(){
		SceneProperties.workingPage++;
		Debug.Log("ricarico "+SceneProperties.workingPage);

		if(System.IO.File.Exists(Application.persistentDataPath+"/"+SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudioEffects")){
			Debug.Log("setto audio");
			SimpleJSON.JSONNode node=LoadJSONfromFile();

			if(node["echo"]["set"].AsBool){
				sound.ActivateEcho(node["echo"]["amount"].AsInt);
			}
			else{
				sound.DeactivateEcho();
			}

			sound.ActivatePitch(node["pitch"].AsFloat);

			if(node["reverber"].AsBool){
				sound.ActivateReverber();
			}
			else{
				sound.DeactivateReverber();
			}

			if(node["chorus"].AsBool){
				sound.ActivateChorus();
			}
			else{
				sound.DeactivateChorus();
			}

			sound.ActivateSound();

		}

		reloader.SendMessage("RefreshPage");

		if(SceneProperties.workingPage<SceneProperties.maxPages){
			Invoke("CheckSwitch",changePageDuration);
		}
		else 
			if(SceneProperties.closingProject){
			SceneProperties.closingProject=false;
			Invoke("CheckPopup",changePageDuration);
		}
	}

	private void CheckSwitch(){
		if(!sound.audioFile.isPlaying){
			SwitchPage();
		}
		else{
			Invoke("CheckSwitch",changePageDuration);
		}
	}

	private void CheckPopup(){
		if(!sound.audioFile.isPlaying){
			ShowPopup();
		}
		else{
			Invoke("CheckPopup",changePageDuration);
		}
	}

	private void ShowPopup(){
		for(int i=0;i<popup.transform.childCount;i++){
			popup.transform.GetChild(i).gameObject.SetActive(true);
		}
		this.GetComponent<AudioSource>().Play();
	}

	private SimpleJSON.JSONNode LoadJSONfromFile(){
		string path=Application.persistentDataPath+"/"+SceneProperties.workingStory+"/Page"+SceneProperties.workingPage;

		System.IO.StreamReader tr = System.IO.File.OpenText(path+"/myAudioEffects");
		string json=tr.ReadLine();
		tr.Close();
		
		SimpleJSON.JSONNode node=new SimpleJSON.JSONClass();		
		node=SimpleJSON.JSONNode.LoadFromBase64(json);

		return node;
	}
	
}
