/*
 * On scene start, clears the working-story state, then fills one slot per published story with a
 * copy of slotPrevPrefab that shows the story's name and is handed the story id and page count.
 */
using UnityEngine;

public class StoriesLoader : MonoBehaviour {
	public GameObject slotPrevPrefab;
	public Transform[] storieSlots;
	
	void Start()
	{
		SceneProperties.workingStory = string.Empty;
		SceneProperties.workingPage = 0;
		SceneProperties.maxPages = 0;
		
		// storieSlots, storiesName and publishedPages are indexed in step with publishedStories,
		// so each must have at least as many entries.
		for(int i = 0; i < SceneProperties.publishedStories.Count; i++)
		{
			GameObject instantiatedPrefab = Instantiate(slotPrevPrefab, transform.position, Quaternion.identity) as GameObject;
			instantiatedPrefab.transform.position = storieSlots[i].position;
			instantiatedPrefab.transform.parent = storieSlots[i];
			instantiatedPrefab.GetComponent<TextMesh>().text = SceneProperties.storiesName[i];
			instantiatedPrefab.GetComponent<TextMesh>().fontSize = 45;
			
			Debug.Log("bounds "+instantiatedPrefab.GetComponent<TextMesh>().renderer.bounds);
			
			instantiatedPrefab.SendMessage("SetStory", SceneProperties.publishedStories[i]);
			instantiatedPrefab.SendMessage("SetPages", SceneProperties.publishedPages[i]);
		}
	}

}
