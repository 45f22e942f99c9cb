/*
 * Hides this object when the working page is zero, checked at Start and on each physics step while
 * it stays active.
 */
using UnityEngine;

public class ShowModifyButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (SceneProperties.workingPage == 0) {
			gameObject.SetActive (false);
		}
	}
	
	private void FixedUpdate(){
		if (SceneProperties.workingPage == 0) {
			gameObject.SetActive (false);
		}
	}
}
