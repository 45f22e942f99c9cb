/*
 * On tap, deletes the current page folder and renumbers the later pages down by one. It then
 * lowers maxPages, picks a new current page, saves the status and refreshes the view and the
 * buttons.
 */
using UnityEngine;
using TouchScript.Gestures;
using System.IO;

public class DeletePage : MonoBehaviour {
	void OnEnable () {
		GetComponent<TapGesture> ().Tapped += menuPressHandler;
	}
	void OnDisable () {
		GetComponent<TapGesture> ().Tapped -= menuPressHandler;
	}
	void menuPressHandler (object sender, System.EventArgs e) {

        GetComponent<AudioSource>().Play();
        string dirPath = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage;
        // Only files are removed; Directory.Delete without recursion throws if a subfolder
        // remains.
        foreach (string file in Directory.GetFiles(dirPath, "*.*")) {
            File.Delete(file);
        }
        Directory.Delete(dirPath);
		if (SceneProperties.workingPage < SceneProperties.maxPages) {
			// For example, deleting page 2 of 4 moves Page3 into Page2, then Page4 into Page3;
			// ascending order means each target folder has just been emptied.
			for (int i = SceneProperties.workingPage + 1; i <= SceneProperties.maxPages; i++) {
				Debug.Log ("working page " + i);
				dirPath = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + i;
				string newDir = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + (i-1);
				Directory.CreateDirectory(newDir);
				foreach (string file in Directory.GetFiles(dirPath, "*.*")) {
					string filename = Path.GetFileName(file);
					Debug.Log("file " + filename + " path " + newDir);
					File.Move(file, newDir + "/" + filename);
				}
				Directory.Delete(dirPath);
			}
		}

        SceneProperties.maxPages--;

        // Deleting the only page sets the current page to 0. Otherwise it moves back one, unless
        // it is already page 1, where the old page 2, now renumbered 1, is shown.
        if (SceneProperties.maxPages == 0) {
            SceneProperties.workingPage = 0;
        }
        else if (SceneProperties.workingPage > 1) {
            SceneProperties.workingPage--;
        }
        SceneProperties.SaveStoriesStatus();
        
        GameObject.Find("PageLoader").SendMessage("RefreshPage", null, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("PageChangerContainer").SendMessage("FastCheckButtonVisbility", null, SendMessageOptions.DontRequireReceiver);
	}
}
