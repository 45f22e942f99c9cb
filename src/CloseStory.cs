/*
 * Lets the user type a story name into an on-screen field; tapping the object with a non-empty
 * name passes it to SceneProperties.CloseStory and loads NextScene.
 */
using UnityEngine;
using TouchScript.Gestures;

public class CloseStory : MonoBehaviour {

	public string NextScene;
	public string storyName = string.Empty;
	private bool activateName = false;

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the tap handler attached only
        // while the object is enabled.
        GetComponent<TapGesture>().Tapped += menuPressHandler;
    }

    private void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= menuPressHandler;
    }
	
	void OnGUI()
	{
		GUI.backgroundColor = new Color(1f, 1f, 1f, 0.0f);
		GUI.contentColor = new Color(0f, 0f, 0f, 1f);	
		GUIStyle guiStyle = new GUIStyle();
		guiStyle.alignment = TextAnchor.MiddleLeft;
		guiStyle.fontSize = 23;	
		// The field is 400 by 55 and centred on screen, for example at x 312, y 364 on a 1024 by
		// 768 display, and accepts at most 21 characters.
		storyName = GUI.TextField(new Rect(Screen.width/2-200, Screen.height/2-20, 400, 55), storyName, 21, guiStyle);
	}

    private void menuPressHandler(object sender, System.EventArgs e) {
		if(storyName != string.Empty)
		{
        	SceneProperties.CloseStory(storyName);
			Application.LoadLevel(NextScene);
		}
	}
}
