/*
 * On tap, plays an optional sound and the particles. It then copies the working story and page
 * count into SceneProperties' preview fields, stores endStory as closingProject, and loads
 * NextScene one second later.
 */
using UnityEngine;

using TouchScript.Gestures;

public class StartPreview : MonoBehaviour {

	public string NextScene;
	public bool endStory;

	void OnEnable()  { 
		GetComponent<TapGesture>().Tapped += menuPressHandler;
	}

	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= menuPressHandler;
	}

	void menuPressHandler(object sender, System.EventArgs e)
	{
		// The AudioSource is optional, but a ParticleSystem is required.
		if(GetComponent<AudioSource>()!= null){
			GetComponent<AudioSource>().Play ();
		}
		GetComponent<ParticleSystem> ().Play ();
		SceneProperties.previewStory = SceneProperties.workingStory;
		SceneProperties.prevMaxPages = SceneProperties.maxPages;
		SceneProperties.closingProject = endStory;
		// The one-second delay leaves the particles visible before the scene is replaced.
		Invoke ("SwitchScene", 1f);
	}

	void SwitchScene(){
		Application.LoadLevel (NextScene);
	}

}
