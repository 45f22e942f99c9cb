/*
 * On tap, appends a page by raising maxPages and saves the story status. It then updates the page
 * buttons, makes the new last page current and reloads the page editor scene.
 */
using UnityEngine;
using TouchScript.Gestures;

public class CreatePage : MonoBehaviour {
	
	void OnEnable () {
		GetComponent<TapGesture> ().Tapped += menuPressHandler;
	}
	void OnDisable () {
		GetComponent<TapGesture> ().Tapped -= menuPressHandler;
	}
	void menuPressHandler (object sender, System.EventArgs e) {
		SceneProperties.maxPages++;
        Debug.Log("max pages " + SceneProperties.maxPages);
		SceneProperties.SaveStoriesStatus ();
		// Sent after maxPages is raised, so the visibility check already sees the new count.
		GameObject.Find ("PageChangerContainer").SendMessage ("CheckButtonVisibility",null,SendMessageOptions.DontRequireReceiver);
		SceneProperties.workingPage = SceneProperties.maxPages;
		Application.LoadLevel ("StoryCreatorPage");
	}
}
