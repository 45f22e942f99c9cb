/*
 * Keeps the back and forward page buttons in step with workingPage and maxPages; other scripts
 * send the check messages after they change pages.
 */
using UnityEngine;

public class HandlerPageView : MonoBehaviour {
	public GameObject backButton;
	public GameObject forwardButton;
	void Start () {
		CheckButtonVisibility ();
	}
	/// <summary>
	/// A button that should go is faded to half alpha and deactivated half a second later; the Hide
	/// methods restore full alpha so it comes back opaque.
	/// </summary>
	void CheckButtonVisibility () {
		if (SceneProperties.workingPage <= 1) {
			backButton.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
			Invoke ("HideBack",0.5f);
		}
		else {
			backButton.SetActive(true);
		}
		// This is an equality test, so with maxPages and workingPage both 0 the forward button is
		// hidden as well.
		if (SceneProperties.workingPage == SceneProperties.maxPages) {
			forwardButton.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
			Invoke ("HideForward",0.5f);
		}
		else {
			forwardButton.SetActive(true);
		}
	}
    /// <summary>
    /// Same rules as CheckButtonVisibility, but hides at once without the fade.
    /// </summary>
    void FastCheckButtonVisbility() {
        if (SceneProperties.workingPage <= 1) {
            HideBack();
        }
        else {
            backButton.SetActive(true);
        }
        if (SceneProperties.workingPage == SceneProperties.maxPages) {
            HideForward();
        }
        else {
            forwardButton.SetActive(true);
        }
    }
	void HideBack() {
		backButton.SetActive (false);
		backButton.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
	}
	void HideForward() {
		forwardButton.SetActive (false);
		forwardButton.GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1f);
	}
}
