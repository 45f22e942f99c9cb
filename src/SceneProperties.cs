using UnityEngine;
using System.IO;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// The state shared between scenes: the story being made or previewed, its pages, and the published
/// stories. The working story and the published lists are saved in one Base64 file, as UnlockChecker
/// saves its own.
/// </summary>
public static class SceneProperties
{
	public static string workingStory = string.Empty;
	public static string previewStory = string.Empty;
	public static string collection = string.Empty;
	public static int workingPage;
	public static int maxPages;
	public static int prevMaxPages;
	public static bool closingProject;
	public static bool playMusic = true;
	//published stories: folder, name given by the child and number of pages, at the same index
	public static List<string> publishedStories = new List<string>();
	public static List<string> storiesName = new List<string>();
	public static List<int> publishedPages = new List<int>();

	static string StatusPath()
	{
		return Application.persistentDataPath+"/StoriesStatus";
	}

	public static void SaveStoriesStatus()
	{
		JSONClass myJSON = new JSONClass();
		myJSON["workingStory"] = workingStory;
		myJSON["maxPages"].AsInt = maxPages;
		for(int i=0; i<publishedStories.Count; i++)
		{
			myJSON["publishedStories"].Add(publishedStories[i]);
			myJSON["storiesName"].Add(storiesName[i]);
			myJSON["publishedPages"].Add(publishedPages[i].ToString());
		}
		File.WriteAllText(StatusPath(), myJSON.SaveToBase64());
	}

	/// <summary>
	/// Reads the saved status back, replacing the lists; without a file there is no working story.
	/// </summary>
	public static void SetStories()
	{
		publishedStories = new List<string>();
		storiesName = new List<string>();
		publishedPages = new List<int>();
		workingStory = string.Empty;
		maxPages = 0;
		if(!File.Exists(StatusPath()))
		{
			return;
		}
		JSONNode myParsedfile = JSONNode.LoadFromBase64(File.ReadAllText(StatusPath()));
		workingStory = myParsedfile["workingStory"];
		maxPages = myParsedfile["maxPages"].AsInt;
		for(int i=0; i<myParsedfile["publishedStories"].Count; i++)
		{
			publishedStories.Add(myParsedfile["publishedStories"][i]);
			storiesName.Add(myParsedfile["storiesName"][i]);
			publishedPages.Add(myParsedfile["publishedPages"][i].AsInt);
		}
	}

	/// <summary>
	/// Publishes the working story under the given name and starts with no working story.
	/// </summary>
	public static void CloseStory(string name)
	{
		publishedStories.Add(workingStory);
		storiesName.Add(name);
		publishedPages.Add(maxPages);
		workingStory = string.Empty;
		workingPage = 0;
		maxPages = 0;
		SaveStoriesStatus();
	}

	/// <summary>
	/// Deletes every published story's folder; the working story stays.
	/// </summary>
	public static void DeleteSavedStories()
	{
		foreach(string story in publishedStories)
		{
			if(Directory.Exists(Application.persistentDataPath+"/"+story))
			{
				Directory.Delete(Application.persistentDataPath+"/"+story, true);
			}
		}
		publishedStories.Clear();
		storiesName.Clear();
		publishedPages.Clear();
		SaveStoriesStatus();
	}
}
