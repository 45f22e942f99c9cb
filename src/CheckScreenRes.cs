/*
 * Logs the window size in pixels and the display's current resolution once, when the component
 * starts.
 */
using UnityEngine;

public class CheckScreenRes : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("Screen W "+Screen.width+" screen H "+Screen.height);
		Debug.Log("Res W "+Screen.currentResolution.width+" Res H "+Screen.currentResolution.height);
	}
}
