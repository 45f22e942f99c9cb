/*
 * Answers messages. HideBar hides menuToHide and every child. ShowBar hides background and shows
 * every child again.
 */
using UnityEngine;

public class ChangeBarVisibility : MonoBehaviour {

	public GameObject background;

	public Sprite hideImage;
	public Sprite showImage;
	public GameObject menuToHide;

	void HideBar(){
		menuToHide.SetActive (false);
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	void ShowBar(){
		background.SetActive (false);
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
