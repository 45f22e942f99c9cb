using System;
using UnityEngine;

public class SpecialUseLanguageAsset : MonoBehaviour
{
	string sysLanguage;
	string[] allowedLanguage = {
		"Italian",
		"Polish",
		"English",
		"Romanian"
	};
	[SerializeField]
	string myAssetFolder;
	
	void Start ()
	{
		// Fallback used when the device language matches no allowedLanguage entry.
		sysLanguage = "en";
		for(int i=0; i<allowedLanguage.Length; i++)
		{
			if(Application.systemLanguage.ToString() == allowedLanguage[i])
			{
				sysLanguage = GetLanguage();
				break;
			}
		}

		if(sysLanguage!="it") //assuming that italian is my default sprite
		{
			Debug.Log("lingua usata " + sysLanguage);
			//if language is not italian, load the correct translated image
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sysLanguage+"/"+myAssetFolder);
		}
	}

	public string GetLanguage()
	{
		try
		{
			// Reads the Java default locale, so it needs the Android Java bridge.
			var javaLocale = new AndroidJavaClass("java.util.Locale");
			var localeInstance = javaLocale.CallStatic<AndroidJavaObject>("getDefault");

			var localeLanguageString = localeInstance.Call<string>("getLanguage");

			return localeLanguageString;
		}
		catch (Exception)
		{
			// No language code without the Java bridge.
			return "Error";
		}
	}
}
