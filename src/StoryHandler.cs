/*
 * Works as a tappable story preview: SetStory and SetPages receive its data through SendMessage,
 * and a tap plays its effects, makes this story both the working and preview story starting at
 * page 1, then loads NextScene one second later.
 */
using UnityEngine;
using TouchScript.Gestures;

public class StoryHandler : MonoBehaviour {

	public string myStory;
	public int myPages;
	public string myName;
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
		// The AudioSource is optional, but a ParticleSystem must be present on the same object.
		if(gameObject.GetComponent<AudioSource>() != null)
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
		gameObject.GetComponent<ParticleSystem>().Play(); 
		SceneProperties.workingStory = myStory;	
		SceneProperties.maxPages = myPages;
		SceneProperties.workingPage = 1;
		SceneProperties.previewStory = myStory;
		SceneProperties.prevMaxPages = myPages;
		SceneProperties.closingProject = false;
		Invoke("SwitchScene", 1);

	}

	void SwitchScene()
	{
		Application.LoadLevel(NextScene);
	}

	void SetStory(string story)
	{
		myStory = story;
	}

	void SetPages(int pages)
	{
		myPages = pages;
	}
}
