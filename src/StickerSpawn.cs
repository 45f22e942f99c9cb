/*
 * Serves as one entry of a sticker menu, filled by SetSticker and SetParent. A tap either spawns
 * the sticker onto the Book and closes the menu, or, with no sticker name, stores the collection
 * and saves the page through SaveAndBack.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;
#pragma warning disable 612
public class StickerSpawn : MonoBehaviour {

	public GameObject toSpawnPrefab;
	public GameObject menu;
	private string folder;
	private string sticker;
	private string collection;

	void OnEnable () 
	{
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}
	
	void pressedHandler(object sender, EventArgs e) {
        // An empty sticker name marks an entry that opens a collection rather than spawning a
        // sticker.
        if (sticker != string.Empty)
        {
			GameObject spawned = (GameObject)GameObject.Instantiate(toSpawnPrefab,transform.position,Quaternion.identity);
			Debug.Log("sticker da caricare " + folder + " " + sticker);
			// The sprite path is built from folder and sticker name under StoryCreator in
			// Resources.
			Sprite textSpawned = Resources.Load<Sprite> ("StoryCreator/" + folder + "/Stickers/" + sticker);
			spawned.GetComponent<DataFolder> ().folder = folder;
			spawned.GetComponent<SpriteRenderer> ().sprite = textSpawned;
			Vector3 setPosition = new Vector3 (0.5f, 0.5f, 10f);

			// The collider is 1.5 times the sprite's half-size, so extents 2 by 1 give a collider
			// size of 3 by 1.5.
			spawned.GetComponent<BoxCollider>().size = spawned.GetComponent<SpriteRenderer>().sprite.bounds.extents * 1.5f;
			if (folder == "Personaggi" || folder == "Oggetti") {
				spawned.transform.localScale = spawned.transform.localScale * 0.5f;
			} else if (folder == "Sfondi") {
				// Backgrounds use z 11 instead of the default 10, one unit further along z than
				// other stickers.
				setPosition.z = 11f;
			}
			spawned.SendMessage ("SetPosition", setPosition);
			GameObject myBook = GameObject.FindGameObjectWithTag ("Book");
			// Needs an object tagged Book in the scene to parent the sticker to.
			spawned.transform.parent = myBook.transform;
			menu.SendMessage ("Close", null, SendMessageOptions.RequireReceiver);
		} 
		else 
		{
			// The collection is stored before saving so it is still available once SavePage has
			// run.
			SceneProperties.collection = collection;
			GameObject.Find ("SaveAndBack").SendMessage ("SavePage", "Collection", SendMessageOptions.RequireReceiver);
		}
	}

	void SetSticker(string[] data) {
		folder = data[0];
		sticker = data[1];
		collection = data[2];
	}

	void SetParent(GameObject myMenu) {
		menu = myMenu;
	}

}
