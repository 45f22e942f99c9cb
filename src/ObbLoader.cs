/*
 * Waits for the Android main expansion (OBB) file, asks GooglePlayDownloader to fetch it if it is
 * absent, then copies bundled model files and a video into persistent storage and loads the Menu
 * scene. OnGUI drives the start: off Android or without external storage it only draws a message,
 * otherwise on its first call it logs the paths, may start the fetch and launches the loadLevel
 * coroutine. OnGUI can run several times per frame, so alreadyLogged and downloadStarted keep each
 * of these steps to a single run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObbLoader : MonoBehaviour
{
	private string expPath;
	private string logtxt;
	private bool alreadyLogged=false;
	private bool downloadStarted=false;
	private string nextScene="Menu";
	
	private string[] winxList=new string[]{"BloomixAisha", "BloomixBloom", "BloomixFlora", "BloomixMusa", "BloomixStella", "BloomixTecna","RegalAisha","RegalBloom","RegalFlora","RegalMusa","RegalStella","RegalTecna"};
	
	public Object myFile;
	
	
	void log(string t) {
		logtxt += t + "\n";
		print("MYLOG "+t);
	}
	
		void OnGUI() {
					
			if (!GooglePlayDownloader.RunningOnAndroid()) {
					GUI.Label(new Rect(10, 10, Screen.width-10, 20), "Use GooglePlayDownloader only on Android device!");
					return;
			}					

			expPath= GooglePlayDownloader.GetExpansionFilePath();
					
			if (expPath == null) {
					GUI.Label(new Rect(10, 10, Screen.width-10, 20), "External storage is not available!");
			}
			else {
					string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
					string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);

				if(!alreadyLogged){					
						alreadyLogged=true;
						log("expPath = "+expPath);
						log("Main = "+mainPath);
						log("Main = "+(mainPath==null?"not available!":mainPath.Substring(expPath.Length)));
						if(mainPath==null){
							GooglePlayDownloader.FetchOBB();
						}
						StartCoroutine(loadLevel());
				}

			}								
	}
	protected IEnumerator loadLevel(){
		string mainPath;
		do{
			// Polls every half second until a main OBB path exists, with no time limit, so without
			// the file the scene stays here.
			yield return new WaitForSeconds(.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			log("waiting mainPath "+mainPath);
		}while(mainPath==null);

		// The copying runs only once.
		if(!downloadStarted){
			downloadStarted=true;
			string uri = "file://" + mainPath;
			Debug.Log("downloading "+uri);
			WWW www=WWW.LoadFromCacheOrDownload(uri, 0);
			yield return www;
			if(www.error!=null){
				Debug.Log("wwww error "+www.error);
			}else{
				int i=0;
				while(i<winxList.Length){
					if(!System.IO.File.Exists(Application.persistentDataPath+"/"+winxList[i]+".3dmap")){
						string test=Application.streamingAssetsPath+"/"+winxList[i]+".3dmap";
						WWW wwwTest=new WWW(test);
						// Streaming assets on Android sit inside the APK, so they are read through
						// WWW rather than File, yielding until the read is done.
						while(!wwwTest.isDone){
							yield return new WaitForSeconds(.3f);
						}
						// Writes the full contents, so a later run finds the file and skips the
						// copy.
						System.IO.File.WriteAllBytes(Application.persistentDataPath+"/"+winxList[i]+".3dmap",wwwTest.bytes);
						Debug.Log("loaded "+winxList[i]);
					}
					i++;
				}

				if(!System.IO.File.Exists(Application.persistentDataPath+"/RegalFairy_APP_Oblavan_ITA.mp4")){

					string test=Application.streamingAssetsPath+"/RegalFairy_APP_Oblavan_ITA.mp4";
					WWW wwwTest=new WWW(test);
					while(!wwwTest.isDone){
						yield return new WaitForSeconds(.3f);
					}
					System.IO.File.WriteAllBytes(Application.persistentDataPath+"/RegalFairy_APP_Oblavan_ITA.mp4",wwwTest.bytes);
					Debug.Log("loaded video");
						
				}
			}
			// The menu is loaded after every model and the video exist in persistent storage, or
			// after the bundle failed to load.
			Application.LoadLevel(nextScene);
		}
	}
}
