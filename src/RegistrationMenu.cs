/*
 * Menu button that resets the effect stars, opens relatedMenu, then asks an ancestor to run
 * HideBar. RequireReceiver logs an error if no ancestor does.
 */
using UnityEngine;

public class RegistrationMenu : ClickHandler {

	public GameObject relatedMenu;

	public override void ClickReaction(){
		SendMessageUpwards ("DisableStarsToCopy", SendMessageOptions.DontRequireReceiver);
		relatedMenu.SetActive (true);
		SendMessageUpwards("HideBar", null, SendMessageOptions.RequireReceiver);
	}

}
