/*
 * Fills a scrolling grid with sticker icons, each with a shade sprite behind it, from a folder
 * name and a file list sent to LoadImages. It also records which button opened it. Icons are laid
 * out column by column, numberOfRow per column. Each shade shows whether UnlockChecker reports the
 * item as unlocked, and the last icon's x position is sent up as the scroll limit. ClearAll
 * removes the earlier icons before each load and on Close.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using TouchScript.Gestures;
using TouchScript.Hit;

public class StickerLoader : MonoBehaviour {
	public int numberOfRow=3;
	public float startBotPerc=0.7f;
	public float startLeftPerc=0.3f;
	public float iconOfftX=0.2f;
	public float iconOffY=0.3f;
	public float iconCamDist=4f;
	public GameObject slotPrevPrefab;
	public GameObject iconScreenPrefab;
	public GameObject scroller;
	public GameObject bottomBar;	
	
	private string workingFolder;	
	private Vector3 startPosition;	
	private float xIconPos;
	//variabili ricorrenti
	private int offsetX;	
	//--
	private string lastCalled;
	

	/// <summary>
	/// Called through SendMessage. relativeFiles[0] is the folder and relativeFiles[1] is an array
	/// whose entries hold an icon name at [0] and an item id at [1].
	/// </summary>
	private void LoadImages(List <JSONNode> relativeFiles)
	{
		//---
		ClearAll();			
		offsetX=0;				
		//---
		workingFolder = relativeFiles[0];
		int imagesNumber = relativeFiles[1].Count;
		for(int j=0;j<imagesNumber;j++)
		{
			//---
			if(j%numberOfRow==0)
			{
				offsetX++;
			}
			// Example with the default values and numberOfRow 3: j=4 gives offsetX 2 and row 1, so
			// x = 0.3+2*0.2 = 0.7 and y = 0.7-0.3 = 0.4.
			int row = j%numberOfRow;

			GameObject newIcon = (GameObject)Instantiate(slotPrevPrefab, gameObject.transform.position, Quaternion.identity);	
			GameObject shade = (GameObject)Instantiate(iconScreenPrefab, gameObject.transform.position, Quaternion.identity);
			
			Sprite sticker = null;
			Sprite shadeSticker = null;
			//
			string[] pathID = new string[3];
			pathID[0]=workingFolder;
			pathID[1]=relativeFiles[1][j][0];
			pathID[2]=relativeFiles[1][j][1];

			sticker = Resources.Load<Sprite>("StoryCreator/"+pathID[0]+"/Icons/"+pathID[1]);//ND

			if(UnlockChecker.CheckItemStatus(relativeFiles[1][j][1])==true)
			{
				shadeSticker = Resources.Load<Sprite>("StoryCreator/Images/IconUnlocked");//ND
			}
			else
			{
				Debug.Log("sticker da caricare "+pathID[0]+" "+pathID[1]);
				shadeSticker = Resources.Load<Sprite>("StoryCreator/Images/IconLocked");//ND
				// A locked sticker passes an empty icon name on to SetSticker.
				pathID[1]=string.Empty;
			}

			//applica la sprite corrispondente
			newIcon.GetComponent<SpriteRenderer>().sprite=sticker;
			shade.GetComponent<SpriteRenderer>().sprite=shadeSticker;
			//---			
			Vector3 newPos = new Vector3(startLeftPerc+(offsetX*iconOfftX),startBotPerc-(row*iconOffY),iconCamDist);
			newIcon.SendMessage("SetPosition",newPos);
			newIcon.SendMessage("SetSticker",pathID);
			newIcon.SendMessage("SetParent",gameObject);
			newIcon.transform.parent =  scroller.transform;
			//---
			Vector3 newPosShade = new Vector3(startLeftPerc+(offsetX*iconOfftX),startBotPerc-(row*iconOffY),iconCamDist-0.1f);
			shade.SendMessage("SetPosition",newPosShade);
			shade.transform.parent =  scroller.transform;
			//---
			xIconPos=newIcon.transform.localPosition.x;
		}
		//---
		scroller.SendMessageUpwards("SetMaxScroll",xIconPos);
	}

	private void ClearAll()
	{
		GameObject scroller = GameObject.FindGameObjectWithTag("Scroller");
		scroller.transform.position = new Vector3(0,0,scroller.transform.position.z);
		for(int j=0; j<scroller.transform.childCount; j++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed during the
			// loop and every child is removed.
			Destroy(scroller.transform.GetChild(j).gameObject);
		}
	}
	private void Close()
	{
		ClearAll();
		bottomBar.SendMessage("DisableStarsToCopy");
		gameObject.SetActive(false);	
	}
	public void SetCaller(string caller)
	{
		lastCalled = caller;
	}
	public string GetCaller()
	{
		return lastCalled;
	}
}
