/*
 * On a tap from the TapGesture on this object, plays the AudioSource if there is one and the
 * ParticleSystem, then one second later sends NextScene as a message to the object tagged
 * FlurryLogger, stores it in SceneProperties.collection and loads that scene. SetNextScene stops
 * both effects and changes the target only while canChangeSetting is true.
 */
using UnityEngine;
using TouchScript;
using TouchScript.Hit;
using TouchScript.Gestures;
using System;

public class SwitchSceneHandler : MonoBehaviour {
	
	public string NextScene;
	public bool canChangeSetting = true;//this variable is usefulwhen Next Scene string is set from another script


	private void OnEnable ()
	{
		GetComponent<TapGesture>().Tapped +=menuPressHandler;
	}

	private void OnDisable ()
	{
		GetComponent<TapGesture>().Tapped -= menuPressHandler;
	}
	
	private void menuPressHandler (object sender, EventArgs e)
	{
		if(GetComponent<AudioSource>()!=null)
		{
			GetComponent<AudioSource>().Play ();
		}
		GetComponent<ParticleSystem>().Play ();
		// Invoke looks up SwitchScene by its name, so renaming that method stops the delayed
		// switch.
		Invoke ("SwitchScene", 1.00f);
	}

	void SwitchScene ()
	{
		GameObject.FindGameObjectWithTag("FlurryLogger").SendMessage(NextScene, SendMessageOptions.DontRequireReceiver);
		SceneProperties.collection = NextScene;
		Application.LoadLevel(NextScene);
	}
	private void SetNextScene(string nxt)
	{
		if(GetComponent<AudioSource>()!=null)
		{
			GetComponent<AudioSource>().Stop ();
		}
		GetComponent<ParticleSystem>().Stop ();
		if(canChangeSetting)
		NextScene=nxt;
	}
}
