/*
 * Acts as a menu button that starts a new story or continues the current one. A new story gets a
 * fresh Story folder under persistentDataPath, is appended to the CreatedStories file and becomes
 * the working story. In both cases the FlurryLogger object is told to log it, and NxtScene loads a
 * second later.
 */
using UnityEngine;
using System.IO;

public class StoryPreparation : ClickHandler {
	public string NxtScene;
	public Sprite newStory;
	public Sprite continueStory;
	
	/// <summary>
	/// Picks the new-story or continue sprite depending on whether a working story exists; for any
	/// language other than "it", a sprite from that language's Resources folder replaces it.
	/// </summary>
	void CheckButtonStatus()
	{
		string language = LanguageGrabber.GetLanguage();
		if(SceneProperties.workingStory == string.Empty)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = newStory;
			if(language != "it")
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(language+"/Menu/Images/NewStory");
			}
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = continueStory;
			if(language != "it")
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(language+"/Menu/Images/continuaStoria");
			}
		}
	}
	
	public override void ClickReaction()
	{
		gameObject.GetComponent<AudioSource>().Play();
		gameObject.GetComponent<ParticleSystem>().Play();
		Debug.Log("cliccato storia "+SceneProperties.workingStory+" "+SceneProperties.maxPages);
			if(SceneProperties.workingStory == string.Empty)
			{
					// Rounding gives a number from 0 to 10000; the loop redraws until no folder
					// with that number exists, so 42 yields Story42.
					int number = Mathf.RoundToInt(Random.Range(0f, 10000f));
					string storyPath = Application.persistentDataPath + "/Story" + number;
					string createdStory = Application.persistentDataPath + "/CreatedStories";
			
					while (System.IO.Directory.Exists(storyPath))
					{
						number = Mathf.RoundToInt(Random.Range(0f, 10000f));
						storyPath = Application.persistentDataPath + "/Story" + number;
					}
					System.IO.Directory.CreateDirectory(storyPath);
					SceneProperties.workingStory = "Story" + number;

					// Opens the file in append mode, so names already in CreatedStories are kept.
					StreamWriter sr = new StreamWriter(createdStory, true);
					sr.WriteLine("Story"+number);
					sr.Close();
					SceneProperties.workingPage = 0;
					SceneProperties.SaveStoriesStatus();
			}
		else
		{
			if(SceneProperties.maxPages > 0)
			{
				SceneProperties.workingPage = 1;
			}
		}
		var FlurryGameObject = GameObject.FindGameObjectWithTag("FlurryLogger");
		FlurryGameObject.SendMessage("CreateLogStory");
		Invoke("SwitchScene", 1);
	}

	void SwitchScene()
	{
		Application.LoadLevel(NxtScene);
	}
}
