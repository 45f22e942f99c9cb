using UnityEngine;

public class UseLanguageAsset : MonoBehaviour {

	string language;
	public string myAssteFolder;
	// Use this for initialization
	void Start () 
	{

		// Any code other than "it" loads from Resources/<language>/<myAssteFolder>, so every such
		// language needs that folder.
		language=LanguageGrabber.GetLanguage();

		if(language!="it") //assuming that italian is my default sprite
		{
			Debug.Log("lingua usata " + language);
			//if language is not italian, load the correct translated image
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(language+"/"+myAssteFolder);
		}
	}
}
