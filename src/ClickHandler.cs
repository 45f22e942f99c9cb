/*
 * Base tap handler that subscribes to the TapGesture on the same object while enabled and routes
 * each tap to an overridable ClickReaction.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;

public class ClickHandler : MonoBehaviour {
	
	private void OnEnable(){
		GetComponent<TapGesture>().Tapped+=pressedHandler;
	}
	
	private void OnDisable(){
		GetComponent<TapGesture>().Tapped-=pressedHandler;
	}
	
	
	protected virtual void pressedHandler(object sender,System.EventArgs e){
		ClickReaction();
	}

	public virtual void ClickReaction(){
		Debug.Log("clicked object");
	}

}
