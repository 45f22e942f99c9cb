/*
 * One collection button, backed by a JSON text asset. At start it shows a small lock when the
 * collection's fairyName is not unlocked. On click, or when AutoOpener sends LoadScreen, it
 * activates PacketScreen and passes the name, image and icons to LoadImages, then sets the Bloomix
 * or Regal background.
 */
using UnityEngine;
using TouchScript.Gestures;
using System.Collections.Generic;
using SimpleJSON;

public class SetLoader : ClickHandler {
    public TextAsset myFairyText;
    public GameObject PacketScreen;
    public bool Bloomix = false;
    public bool Regal = false;
    public GameObject lockSlot;
    /// <summary>
    /// The list is reused and cleared on each load, so it holds exactly three items in the order
    /// LoadImages reads them.
    /// </summary>
    private List<JSONNode> relativeFiles = new List<JSONNode>();

    private void Start() {
        JSONNode myData = JSON.Parse(myFairyText.text);

        if (!UnlockChecker.CheckItemStatus((string)myData["data"]["fairyName"])) {
            lockSlot.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Collection/Images/minilock");
        }
    }
    public override void ClickReaction()
    {
        LoadScreen();
    }
    private void LoadScreen() {
        Debug.Log("file letto " + myFairyText.text);
        JSONNode myData = JSON.Parse(myFairyText.text);
        relativeFiles.Clear();
        relativeFiles.Add(myData["data"]["fairyName"]);
        relativeFiles.Add(myData["data"]["fairyImage"]);
        relativeFiles.Add(myData["data"]["icons"]);
        
        Debug.Log("parsato " + (string)relativeFiles[0]);
        // Activated before messaging, because SendMessage does not reach inactive objects.
        PacketScreen.SetActive(true);
        PacketScreen.SendMessage("LoadImages",relativeFiles,SendMessageOptions.DontRequireReceiver);
        // Bloomix wins if both flags are set; with neither set the background is left unchanged.
        if (Bloomix) {
            PacketScreen.SendMessage("SetBackground","Bloomix",SendMessageOptions.DontRequireReceiver);
        }
        else if (Regal) {
            PacketScreen.SendMessage("SetBackground","Regal",SendMessageOptions.DontRequireReceiver);
        }
    }
}
