/*
 * On scene start, reopens the collection named in SceneProperties.collection by sending LoadScreen
 * to the object of that name. It also shows the shop tutorial once and sets the "AlreadyUsed" flag
 * so later starts skip it.
 */
using UnityEngine;

public class AutoOpener : MonoBehaviour {

    public GameObject ShopTutorial;

	private void Start () {
        Debug.Log("screen res " + Screen.currentResolution.width);
        // An empty name skips the lookup; InAppCheck clears this value before it changes scene.
        if (SceneProperties.collection != string.Empty) {
            GameObject go = GameObject.Find(SceneProperties.collection);
            if (go != null) {
                go.SendMessage("LoadScreen",SendMessageOptions.DontRequireReceiver);
            }
        }
        Debug.Log("used? " + UnlockChecker.CheckItemStatus("AlreadyUsed"));
        if (!UnlockChecker.CheckItemStatus("AlreadyUsed")) {
            ShopTutorial.SetActive(true);
            UnlockChecker.UpdateDictionary("AlreadyUsed");
        }
	}
}
