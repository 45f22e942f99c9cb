using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// SetUnlocker must run before any other member, because all of them use winx and parsedJSON.
/// </summary>
public static class UnlockChecker 
{
	//this class is used to check what content is locked and what is not
	//it uses a json file saved as a text
	//the text is accessed through the text assets 

	static JSONNode parsedJSON;
	static Dictionary<string,bool> winx= new Dictionary<string, bool>();
	/// <summary>
	/// Evaluated once, when the class is first used.
	/// </summary>
	static string path = Application.persistentDataPath+"/CollectionStatus.JSON";//path of the file  

	public static void SetUnlocker()
	{
		//check if file is here and , if not, create it
		TextAsset someContent =Resources.Load("WinxFile")as TextAsset;
		parsedJSON = JSON.Parse(someContent.text);//json version of the winxFile



		// Stops repeated calls from adding duplicate keys, which Dictionary.Add rejects with an
		// exception.
		if(winx.Count<=0) //if dictionary is empty
		{
			//create a new dictionary using winx file
			for(int i=0; i< parsedJSON["data"]["fairyNames"].Count; i++)
			{
				winx.Add( parsedJSON["data"]["fairyNames"][i] , false);
			}

			winx.Add("AlreadyUsed" , false);
		}

		// On first run, writes every name as false, so the load below always finds a file.
		if(!File.Exists(path))
		{
			//convert the Dictionary to JSONFile
			ConvertDictionaryToJSON();//save the content of dictionary into a JSONFile to be saved
		}

		//loading and saving	
		JSONNode myParsedfile = LoadJSONfromFile();//load the json version of collection file

		//take everything and save into corrispondant dictionary	
		for(int i=0; i<parsedJSON["data"]["fairyNames"].Count; i++)
		{
			winx[parsedJSON["data"]["fairyNames"][i]]=myParsedfile[parsedJSON["data"]["fairyNames"][i]].AsBool;
		}
		winx["AlreadyUsed"]=myParsedfile["AlreadyUsed"].AsBool; //save the revelation stage


		// Set on every load, whatever the file says.
		winx["Free"]=true;

		
	}
	static void SaveJSONtoFile(JSONClass myJSON)
	{
		//safety convert to Base64
		string tmp = myJSON.SaveToBase64();
		// The file holds one Base64 line, which LoadJSONfromFile reads back with ReadLine.
		StreamWriter sw = File.CreateText(path);
		sw.Write(tmp);
		sw.Close();

		//debug save normal JSON file
		string debug = Application.persistentDataPath+"/CollectionStatusDEBUG.JSON";
		// This plain copy is never read back.
		StreamWriter sw2 = File.CreateText(debug);
		sw2.Write(myJSON.ToString());
		sw2.Close();
	}
	static JSONNode LoadJSONfromFile()
	{
		StreamReader sr = File.OpenText(path);
		string tmp = sr.ReadLine();//load  string file
		
		sr.Close();//close file
		
		//convert into json from the Base64
		JSONNode myParsedfile = new JSONClass();

		myParsedfile= JSONNode.LoadFromBase64(tmp);
		
		return myParsedfile;
	}


	static void ConvertDictionaryToJSON()
	{
		JSONClass myJSON = new JSONClass();

		//loading and saving		
		for(int i=0; i<parsedJSON["data"]["fairyNames"].Count; i++)
		{
			string tmp =parsedJSON["data"]["fairyNames"][i];
			{
				//update dictionary
				myJSON[tmp].AsBool = winx[tmp];
			}

		}
		
		myJSON["AlreadyUsed"].AsBool = winx["AlreadyUsed"]; 
		//save the myparsedfile to file 
		SaveJSONtoFile(myJSON);
	}


	public static void UpdateDictionary(string fairyName)
	{
		// A name outside fairyNames gets into winx but is never saved.
		winx[fairyName]=true;
		ConvertDictionaryToJSON();
	}

	public static void ResetDictionary(string fairyName)
	{
		winx[fairyName]=false;
		ConvertDictionaryToJSON();
	}

	public static bool CheckItemStatus(string toCheck)
	{
		// Throws KeyNotFoundException for a name that is not in winx.
		return winx[toCheck];
	}
}
