/*
 * Hides every child at start, then on each click toggles the tutorial screen on or off, but only
 * while a page other than zero is current.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ActivateTutorial : ClickHandler {
	public GameObject tutorialScreen;
	void Start () {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
	}
    public override void ClickReaction() {
        Debug.Log("click");
        // At page zero the click is ignored, as ReloadPage also loads nothing for page zero.
        if (SceneProperties.workingPage != 0) {
            if (!tutorialScreen.activeSelf) {
                tutorialScreen.SetActive(true);
            }
            else {
                tutorialScreen.SetActive(false);
            }
        }
    }
}
