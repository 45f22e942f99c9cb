/*
 * Shows the tutorial only on page zero. Start hides it on any other page, and FixedUpdate sets it
 * active whenever the working page is zero.
 */
using UnityEngine;

public class ShowTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (SceneProperties.workingPage != 0) {
			gameObject.SetActive (false);
		}
	}
	
	private void FixedUpdate(){
		if (SceneProperties.workingPage == 0) {
			gameObject.SetActive (true);
		}
	}
}
