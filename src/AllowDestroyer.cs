/*
 * Allows a sticker to be deleted only in the half second after a drag ends. A pan start clears
 * canBeDeleted, and a pan end sets it and schedules ResetStatus to clear it. ObjectDestroyer
 * checks this flag.
 */
using UnityEngine;

using TouchScript.Gestures.Simple;

public class AllowDestroyer : MonoBehaviour {

	public bool canBeDeleted;

	void OnEnable(){
		GetComponent<SimplePanGesture>().PanStarted += startPanHandler;
		GetComponent<SimplePanGesture>().PanCompleted += endPanHandler;
	}
	
	void OnDisable() {
		GetComponent<SimplePanGesture>().PanStarted -= startPanHandler;
		GetComponent<SimplePanGesture>().PanCompleted -= endPanHandler;
	}

	void endPanHandler(object sender, System.EventArgs e){
		canBeDeleted = true;
		Invoke ("ResetStatus",0.5f);
	}
	
	void startPanHandler(object sender, System.EventArgs e){
		canBeDeleted = false;
	}

	void ResetStatus(){
		canBeDeleted = false;
	}

}
