/*
 * On tap, sends ClosePopup up the parent chain; RequireReceiver makes Unity log an error if no
 * ancestor handles it.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;
#pragma warning disable 612
public class GameNotClose : MonoBehaviour {

	void OnEnable () 
	{
		GetComponent<TapGesture>().Tapped += HandleTap;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= HandleTap;
	}
	
	void HandleTap(object sender, EventArgs e) {
		SendMessageUpwards("ClosePopup",SendMessageOptions.RequireReceiver);
	}
	
}
