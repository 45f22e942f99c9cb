/*
 * At scene start, replaces this button with deleteStoryText once ten or more stories are
 * published.
 */
using UnityEngine;

public class ShowEndStoryButton : MonoBehaviour {

	public GameObject deleteStoryText;

	void Start () {
		if(SceneProperties.publishedStories.Count>=10){
			deleteStoryText.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	

}
