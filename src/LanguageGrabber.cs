using System;
using UnityEngine;

/// <summary>
/// This class gets the system language through the Android locale. Where the Android
/// classes are not available, it returns "Error".
/// </summary>
public static class LanguageGrabber
{
	/// <summary>
	/// ISO 639-1 codes compared against java.util.Locale.getLanguage().
	/// </summary>
	static string[] allowedLanguage=new string[]{"it","pl","en","ro","sr","hr"};

	/// <summary>
	/// Gets the language code of the native device.
	/// </summary>
	/// <returns>The language code of the native device if supported, otherwise "en".</returns>
	public static string GetLanguage()
	{		
				// Outside Android the AndroidJavaClass calls throw, so callers receive "Error"
				// rather than a language code.
				try
				{
					var javaLocaleClass = new AndroidJavaClass("java.util.Locale");
					var defaultLocale = javaLocaleClass.CallStatic<AndroidJavaObject>("getDefault");
					string language=defaultLocale.Call<string>("getLanguage");
					// Any locale not in allowedLanguage falls back to English.
					string lang="en";

					for(int i=0;i<allowedLanguage.Length;i++){
						if(language==allowedLanguage[i]){
							lang=language;
							break;
						}
					}

					return lang;
				}
				catch (Exception)
				{
					return "Error";
				}
	}

}
