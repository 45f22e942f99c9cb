/*
 * Builds the detail screen for one collection from the three-item list that SetLoader sends with
 * LoadImages. It places the large image, name, collection title, lock icon and lock text as child
 * slots, and lays the icons out in a grid. The store button shows only while the collection is
 * locked. Every slot comes from slotPrevPrefab and is placed by a SetPosition message carrying a
 * vector that the slot interprets. SetBackground, sent separately, swaps the packet background
 * sprite.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class LoadCollection : MonoBehaviour {
    /// <summary>
    /// Icons per grid row; it must be positive, because the icon index is divided and taken modulo
    /// by it.
    /// </summary>
    public int iconPerRow = 3;
    /// <summary>
    /// Y value of the first icon row; each later row is lower by iconOffY.
    /// </summary>
    public float startBotPerc = 0.7f;
    /// <summary>
    /// X value of the first column; each later column adds iconOfftX.
    /// </summary>
    public float startLeftPerc = 0.4f;
    public float iconOfftX = 0.2f;
    public float iconOffY = 0.3f;
    /// <summary>
    /// Third component of every icon position vector.
    /// </summary>
    public float iconCamDist = 4f;
    public GameObject slotPrevPrefab;
    public GameObject storeButton;
    public GameObject packetBackground;
    private string FairyName;
    private string FairyImage;
    private string FairyCollection;
    private string language;
    /// <summary>
    /// Expects [0] as the name string, [1] as the image string and [2] as a JSON array of icon
    /// image names; a shorter list fails on indexing.
    /// </summary>
    private void LoadImages(List<JSONNode> relativeFiles) {
        FairyName = (string)relativeFiles[0];
        FairyImage = (string)relativeFiles[1];
        
        language = LanguageGrabber.GetLanguage();
        // For "it" the resource prefix is empty; any other code adds a folder, so "en" gives
        // "en/Collection/...".
        if (language == "it") {
            language = string.Empty;
        }
        else {
            language = language + "/";
        }
        Debug.Log("cliccata una collezione " + UnlockChecker.CheckItemStatus(FairyName));
        // Each slot is spawned at this object's position, then repositioned by message and
        // parented here.
        GameObject firstSlot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
        Sprite FairySprite = Resources.Load<Sprite>("Collection/" + FairyName + "/Images/" + FairyImage + "_BIG");
        firstSlot.GetComponent<SpriteRenderer>().sprite = FairySprite;
        Vector3 posFirstSlot = new Vector3(0.5f,0.52f,2f);
        firstSlot.SendMessage("SetPosition",posFirstSlot,SendMessageOptions.DontRequireReceiver);
        firstSlot.transform.parent = transform;
        firstSlot.transform.localScale *= 1.05f;

        GameObject nameSlot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
        Sprite FairyNameSprite = Resources.Load<Sprite>("Collection/" + FairyName + "/Images/Name");
        nameSlot.GetComponent<SpriteRenderer>().sprite = FairyNameSprite;
        Vector3 posNameSlot = new Vector3(0.5f,0.12f,2f);
        nameSlot.SendMessage("SetPosition",posNameSlot,SendMessageOptions.DontRequireReceiver);
        nameSlot.transform.parent = transform;
        GameObject CollectionNameSlot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
        // Only the collection title and the lock text use the language prefix; the images and name
        // sprites are shared.
        Sprite FairyCollSprite = Resources.Load<Sprite>(language + "Collection/" + FairyName + "/Images/CollectionName");
        CollectionNameSlot.GetComponent<SpriteRenderer>().sprite = FairyCollSprite;
        Vector3 posColNameSlot = new Vector3(0.5f,0.03f,2f);
        CollectionNameSlot.SendMessage("SetPosition",posColNameSlot,SendMessageOptions.DontRequireReceiver);
        CollectionNameSlot.transform.parent = transform;
        
        GameObject buySlot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
        GameObject buyTxtSlot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
        Sprite lockSp = null;
        Sprite lockSpTxt = null;
        // An unlocked collection hides the store button and uses the unlock sprites.
        if (UnlockChecker.CheckItemStatus(FairyName)) {
            storeButton.SetActive(false);
            lockSp = Resources.Load<Sprite>("Collection/Images/unlock");
            lockSpTxt = Resources.Load<Sprite>(language + "Collection/Images/unlockString");
        }
        else {
            storeButton.SetActive(true);
            lockSp = Resources.Load<Sprite>("Collection/Images/lock");
            lockSpTxt = Resources.Load<Sprite>(language + "Collection/Images/lockString");
        }

        buySlot.GetComponent<SpriteRenderer>().sprite = lockSp;
        buyTxtSlot.GetComponent<SpriteRenderer>().sprite = lockSpTxt;

        Vector3 posBuy = new Vector3(0.77f, 0.75f, 2f);
        Vector3 posBuyTxt = new Vector3(0.5f, 0.93f, 2f);
        buySlot.SendMessage("SetPosition", posBuy, SendMessageOptions.DontRequireReceiver);
        buyTxtSlot.SendMessage("SetPosition", posBuyTxt, SendMessageOptions.DontRequireReceiver);
        buySlot.transform.parent = transform;
        buyTxtSlot.transform.parent = transform;
        // Only the lock icon is halved; the lock text keeps the prefab scale.
        buySlot.transform.localScale *= 0.5f;

        // With iconPerRow 3, startLeftPerc 0.4, iconOfftX 0.2, startBotPerc 0.7 and iconOffY 0.3,
        // icon 4 has col 1 and row 1, so its position is (0.6, 0.4, 4).
        for (int i = 0, max = relativeFiles[2].Count; i < max; i++) {
            int col = i % iconPerRow;
            int row = i / iconPerRow;
            GameObject slot = (GameObject)Instantiate(slotPrevPrefab,transform.position,Quaternion.identity);
            Sprite icon = Resources.Load<Sprite>("Collection/" + FairyName + "/Images/" + (string)relativeFiles[2][i]);
            slot.GetComponent<SpriteRenderer>().sprite = icon;
            Vector3 posIcon = new Vector3(startLeftPerc + (col * iconOfftX),startBotPerc - (row * iconOffY),iconCamDist);
            // Unlike the other slots, this call requires the prefab to carry SetPositionFromCamera
            // and a SetPosition receiver.
            slot.GetComponent<SetPositionFromCamera>().SendMessage("SetPosition",posIcon);
            slot.transform.parent = transform;
            slot.transform.localScale *= 0.8f;
        }
        Debug.Log("col " + FairyCollection);
    }
    /// <summary>
    /// The name gets "Background" appended, so "Regal" loads Collection/Images/RegalBackground.
    /// </summary>
    private void SetBackground(string col) {
        packetBackground.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Collection/Images/" + col + "Background");
    }
}
