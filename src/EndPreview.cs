/*
 * Loads the scene named in NextScene whenever the object's TapGesture fires, with the handler
 * attached only while the component is enabled.
 */
using UnityEngine;
using TouchScript.Gestures;

public class EndPreview : MonoBehaviour {

	public bool canChangeSetting = true;
	public string NextScene;

    private void OnEnable()
    {
        GetComponent<TapGesture>().Tapped += menuPressHandler;
    }

    private void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= menuPressHandler;
    }

    private void menuPressHandler(object sender, System.EventArgs e) {
        Application.LoadLevel(NextScene);
	}
}
