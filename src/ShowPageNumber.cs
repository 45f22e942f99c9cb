/*
 * Shows SceneProperties.workingPage in the TextMesh, rewritten on each physics step so page
 * changes appear.
 */
using UnityEngine;

public class ShowPageNumber : MonoBehaviour {

	TextMesh myText;
	// Use this for initialization
	void Start () {
		myText = GetComponent<TextMesh>();
	}
	
	void FixedUpdate () {
		myText.text = SceneProperties.workingPage.ToString ();
	}
}
