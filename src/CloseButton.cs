/*
 * On a tap, plays this object's particle system and its sound if there is one, then half a second
 * later stops them and sends Close to objectToClose.
 */
using UnityEngine;
using System;
using TouchScript.Gestures;

public class CloseButton : MonoBehaviour {
	
	public GameObject objectToClose;
	
	private void OnEnable(){
		GetComponent<TapGesture>().Tapped+=pressedHandler;
	}
	
	private void OnDisable(){
		GetComponent<TapGesture>().Tapped-=pressedHandler;
	}
	
	
	private void pressedHandler(object sender,EventArgs e){
		if(this.GetComponent<AudioSource>()!=null){
			this.GetComponent<AudioSource>().Play();
		}
		this.GetComponent<ParticleSystem>().Play();
		// CloseScreen is invoked by name, so renaming it breaks the delayed close.
		Invoke("CloseScreen",0.5f);
	}
	
	private void CloseScreen(){
		if(this.GetComponent<AudioSource>()!=null){
			this.GetComponent<AudioSource>().Stop();
		}
		this.GetComponent<ParticleSystem>().Stop();
		// SendMessage with default options requires objectToClose to have a component with a Close
		// method.
		objectToClose.SendMessage("Close");
	}

}
