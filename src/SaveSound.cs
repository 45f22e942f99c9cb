/*
 * When tapped, saves the sound effects from the linked PlaySound into the working story page's
 * folder, then hides one object and sends another a ShowBar message.
 */
using System;
using UnityEngine;
using System.IO;
using TouchScript.Gestures;
using SimpleJSON;

public class SaveSound : MonoBehaviour {
	public GameObject toClose;
	public GameObject toOpen;

	public PlaySound soundEffects;

	private void OnEnable() {
		// The handler is attached only while this component is enabled, and OnDisable removes it.
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}

	private void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}

	private void pressedHandler(object sender, EventArgs e) {
		JSONClass myJSON = soundEffects.GetEffects();

		SaveJSONtoFile(myJSON);

		toClose.SetActive(false);
		toOpen.SendMessage("ShowBar");
	}

	private void SaveJSONtoFile(JSONClass myJSON) {
		string jsonString = myJSON.SaveToBase64();

		// CreateText below throws if this page folder does not exist yet.
		string path =  Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage;

		var infoSWriter = File.CreateText(path + "/myAudioEffects");
		infoSWriter.Write(jsonString);
		infoSWriter.Close();

		// A plain JSON copy is written beside the Base64 file.
		var infoSWriter2 = File.CreateText(path + "/myAudioEffectsDEBUG");
		infoSWriter2.Write(myJSON.ToString());
		infoSWriter2.Close();
	}

}
