/*
 * Tapping deletes all saved stories through SceneProperties, then asks the object named BackButton
 * to run SwitchScene, leaving the navigation to that object.
 */
using UnityEngine;
using TouchScript.Gestures;

public class DeleteStory : MonoBehaviour {

    private void OnEnable()
    {
        GetComponent<TapGesture>().Tapped += menuPressHandler;
    }

    private void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= menuPressHandler;
    }

    private void menuPressHandler(object sender, System.EventArgs e) {
		SceneProperties.DeleteSavedStories();
		var BackButtonObject = GameObject.Find("BackButton");
		BackButtonObject.SendMessage("SwitchScene");
	}
}
