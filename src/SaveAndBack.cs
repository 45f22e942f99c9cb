/*
 * Saves the position, rotation, scale, folder and image name of the children of the object tagged
 * Book when this object is tapped, then loads another scene a second later. The tap handler is
 * added in OnEnable and removed in OnDisable. SavePage builds a SimpleJSON tree and passes it to
 * SaveJSONtoFile. That method writes the tree through the shared pagePath field, so SavePage must
 * set pagePath before the write.
 */
using UnityEngine;
using SimpleJSON;
using System.IO;
using TouchScript.Gestures;
using UnityEngine.UI;

public class SaveAndBack : MonoBehaviour {

	/// <summary>
	/// Folder for the current page. SavePage sets it and SaveJSONtoFile reads it.
	/// </summary>
	string pagePath;
	public string NxtScene;

	void OnEnable()
	{
		GetComponent<TapGesture>().Tapped += menuPressHandler;
	}
	
	void OnDisable()
	{
		GetComponent<TapGesture>().Tapped -= menuPressHandler;
	}	

	void menuPressHandler(object sender, System.EventArgs e)
	{			
		SavePage();
	}	

	void SavePage(string newScene = "")
	{	
		GameObject Book = GameObject.FindGameObjectWithTag("Book");
		// Example: story "Tale" and page 2 give the folder persistentDataPath/Tale/Page2.
		pagePath = Application.persistentDataPath+"/"+SceneProperties.workingStory+"/Page"+SceneProperties.workingPage;
		if(!Directory.Exists(pagePath))
		{
			Directory.CreateDirectory(pagePath);
		}		
		JSONClass myJson = new JSONClass();			
		//---
		if(GetComponent<AudioSource>()!=null)GetComponent<AudioSource>().Play();
		GetComponent<ParticleSystem>().Play();		
		//---
		GameObject workArea = GameObject.FindGameObjectWithTag("WorkArea");
		// Detaching the work area takes it out of Book's children, so it is not saved as an
		// object. It is put back after the write.
		workArea.transform.parent = null;
		for (int i=0;i<(Book.transform.childCount);i++)
		{	
			string objName = "object"+i;
			Debug.Log("object count "+Book.transform.GetChild(i).position.x);
			myJson["objects"].Add(objName);
			myJson[objName].Add("posX",Book.transform.GetChild(i).position.x.ToString()); 
			myJson[objName].Add("posY",Book.transform.GetChild(i).position.y.ToString()); 
			myJson[objName].Add("posZ",Book.transform.GetChild(i).position.z.ToString()); 
			myJson[objName].Add("rotX",Book.transform.GetChild(i).eulerAngles.x.ToString()); 
			myJson[objName].Add("rotY",Book.transform.GetChild(i).eulerAngles.y.ToString()); 
			myJson[objName].Add("rotZ",Book.transform.GetChild(i).eulerAngles.z.ToString()); 
			myJson[objName].Add("scaleX",Book.transform.GetChild(i).localScale.x.ToString()); 
			myJson[objName].Add("scaleY",Book.transform.GetChild(i).localScale.y.ToString()); 
			myJson[objName].Add("scaleZ",Book.transform.GetChild(i).localScale.z.ToString()); 
			//info dell'immagine
			myJson[objName].Add("folder",(Book.transform.GetChild(i).gameObject.GetComponent<DataFolder>().folder)); 
		    myJson[objName].Add("image",((Book.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite.texture).name));
		}
		SaveJSONtoFile(myJson);
		workArea.transform.parent = Book.transform;//(se ritornassimo subito alla home in teoria non serve)
		// An empty argument keeps the scene already set in NxtScene.
		if(newScene != string.Empty)
		{
			NxtScene = newScene;
		}
		// The one-second delay lets the sound and particles play before the scene changes.
		Invoke("SwitchScene",1);
	}
	void SwitchScene()
	{
		Application.LoadLevel(NxtScene);
	}

	void SaveJSONtoFile(JSONClass myJSON)
	{
		string playerString = myJSON.SaveToBase64();
		
		// ObjectStatus holds the Base64 form and ObjectStatusDEBUG holds the readable JSON text of
		// the same tree.
		StreamWriter write = File.CreateText(pagePath+"/ObjectStatus");
		write.Write(playerString);
		write.Close();
		
		StreamWriter write2 = File.CreateText(pagePath+"/ObjectStatusDEBUG");
		write2.Write(myJSON.ToString());
		write2.Close();
	}

}
