/*
 * On start, runs the two static setup calls, then asks the new-story button to check its status.
 */
using UnityEngine;

public class ActivateStaticClasses : MonoBehaviour {

	public GameObject newStoryButton;

	// Use this for initialization
	void Start () {
		UnlockChecker.SetUnlocker ();
		SceneProperties.SetStories ();

		newStoryButton.SendMessage ("CheckButtonStatus", SendMessageOptions.RequireReceiver);
	}
}
