/*
 * On tap, deletes the current page's recording and its saved effects file from the working story's
 * folder under persistentDataPath. A missing file is skipped.
 */
using System;
using UnityEngine;

using TouchScript.Gestures;

public class DeleteSound : MonoBehaviour {

	void OnEnable()  { 
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}
	
	void pressedHandler(object sender, System.EventArgs e)
	{
		// PlaySound loads the same myAudio.wav path, built from the working story and page.
		string path = Application.persistentDataPath+ "/" +SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudio.wav";
		if(System.IO.File.Exists(path)){
			System.IO.File.Delete(path);
		}

		string propPath = Application.persistentDataPath+ "/" +SceneProperties.workingStory+"/Page"+SceneProperties.workingPage+"/myAudioEffects";
		if(System.IO.File.Exists(propPath)){
			System.IO.File.Delete(propPath);
		}
	}
}
