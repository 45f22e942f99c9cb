/*
 * On start, writes LanguageGrabber's device language code into this object's TextMesh, then sets
 * sysLanguage to Unity's system language when an allowedLanguage entry matches it, else "en".
 */
using UnityEngine;
using System.Globalization;

public class LanguageManager : MonoBehaviour {	

	private string sysLanguage;
	[SerializeField] private string[] allowedLanguage;

	// Use this for initialization
	void Start () {
		Debug.Log("cultura "+CultureInfo.CurrentCulture);
		this.gameObject.GetComponent<TextMesh>().text=LanguageGrabber.GetLanguage();
		sysLanguage="en";
		for(int i=0;i<allowedLanguage.Length;i++)
		{
			// Entries must be enum names such as English, not codes.
			if(Application.systemLanguage.ToString()==allowedLanguage[i])
			{
				sysLanguage=Application.systemLanguage.ToString();
				break;
			}
		}
	}

}
