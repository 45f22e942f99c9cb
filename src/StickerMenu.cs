/*
 * A button that toggles the shared sticker menu. When it opens the menu, it raises itself, shows
 * its star button and sends its own folder and file list to the menu.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class StickerMenu : ClickHandler {
	public StickerLoader relatedMenu;
	public TextAsset JSONload;
	public GameObject starButton;
	private float startPos;
	public float upMov=0.3f;	
	//---
	private List<JSONNode> relativeFiles = new List<JSONNode>();
	//---
	void Start()
	{
		startPos = transform.localPosition.y;//usato pre animazione
		var N = JSON.Parse(JSONload.text);
		// The order matters: LoadImages reads the folder at index 0 and the file array at index 1.
		relativeFiles.Add(N["data"]["folder"]);
		relativeFiles.Add(N["data"]["files"]);
		Debug.Log("json del pulsante "+N["data"]["files"].ToString());
	}


	public override void ClickReaction()
	{
		// Opens the menu if it is hidden or was last opened by another button. A second click on
		// the same button hides it.
		SendMessageUpwards("DisableStarsToCopy",SendMessageOptions.DontRequireReceiver);
		//---
		if(relatedMenu.gameObject.activeInHierarchy==false || relatedMenu.GetCaller() != gameObject.name)
		{	
			//animazione
			Vector3 newLocation = new Vector3(transform.localPosition.x,transform.localPosition.y+upMov,transform.localPosition.z);
			transform.localPosition=newLocation;
			starButton.SetActive(true);
			//---
			relatedMenu.gameObject.SetActive(true);		
			//---
			relatedMenu.SetCaller(gameObject.name);
			relatedMenu.SendMessage("LoadImages",relativeFiles);
		}
		else
		{
			relatedMenu.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Lowers the button only when it is above its start height, so repeated calls do not move it
	/// lower.
	/// </summary>
	void DisableStars()
	{
		//animazione solo se serve (ad esempio copy art)
		if(transform.localPosition.y>startPos)
		{
			Vector3 newLocation = new Vector3(transform.localPosition.x,transform.localPosition.y-upMov,transform.localPosition.z);
			transform.localPosition=newLocation;			
		}
		starButton.SetActive(false);
	}


}
