/*
 * Rebuilds the stickers of the current page from its saved ObjectStatus file. Start makes sure the
 * page folder exists and loads once. RefreshPage, sent after page changes, destroys the Book
 * object's children and then loads again. Each saved entry gives a folder, a sticker image and a
 * transform, which are applied to a new toSpawnPrefab instance parented to the Book.
 */
using UnityEngine;
using System.IO;
using SimpleJSON;

public class ReloadPage : MonoBehaviour {
    public GameObject toSpawnPrefab;
    void Start() {
        if (SceneProperties.workingPage > 0) {
            string path = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage;
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            PageLoader();
        }
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount and the indexes stay stable
    /// during this loop, and the old stickers still exist while PageLoader runs.
    /// </summary>
    private void RefreshPage() {
        GameObject bookObj = GameObject.FindGameObjectWithTag("Book");
        for (int i = 0; i < bookObj.transform.childCount; i++) {
            Destroy(bookObj.transform.GetChild(i).gameObject);
        }
        PageLoader();
    }
    private void PageLoader() {
        // Page zero loads nothing, and a page without an ObjectStatus file stays empty.
        if (SceneProperties.workingPage != 0) {
            if (File.Exists(Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage + "/ObjectStatus")) {
                JSONNode myData = LoadJSONfromFile();
                // "objects" lists keys; each key looks up its own entry holding folder, image and
                // posX through scaleZ.
                for (int i = 0; i < myData["objects"].Count; i++) {
                    string path = myData["objects"][i];
                    GameObject spawn = (GameObject)Instantiate(toSpawnPrefab, Vector3.zero, Quaternion.identity);
                    Sprite preloadedS = Resources.Load<Sprite>("StoryCreator/" + (string)myData[path]["folder"] + "/Stickers/" + (string)myData[path]["image"]);
                    spawn.GetComponent<DataFolder>().folder = myData[path]["folder"];
                    spawn.GetComponent<SpriteRenderer>().sprite = preloadedS;
                    // Sprite extents are half sizes, so doubling them makes the collider cover the
                    // whole sprite.
                    spawn.GetComponent<BoxCollider>().size = spawn.GetComponent<SpriteRenderer>().sprite.bounds.extents * 2f;
                    Vector3 posV = new Vector3(myData[path]["posX"].AsFloat, myData[path]["posY"].AsFloat, myData[path]["posZ"].AsFloat);
                    Quaternion rotQ = Quaternion.Euler(myData[path]["rotX"].AsFloat, myData[path]["rotY"].AsFloat, myData[path]["rotZ"].AsFloat);
                    Vector3 scaleV = new Vector3(myData[path]["scaleX"].AsFloat, myData[path]["scaleY"].AsFloat, myData[path]["scaleZ"].AsFloat);
                    GameObject bookObj = GameObject.FindGameObjectWithTag("Book");
                    spawn.transform.position = posV;
                    spawn.transform.rotation = rotQ;
                    // Parenting after setting the position and rotation keeps them in world space;
                    // the saved scale is local to the Book, so it is set after parenting.
                    spawn.transform.parent = bookObj.transform;
                    spawn.transform.localScale = scaleV;
                }
            }
        }
    }
    /// <summary>
    /// Only the first line of the file is read, and it is decoded by SimpleJSON from Base64.
    /// </summary>
    private JSONNode LoadJSONfromFile() {
        string path = Application.persistentDataPath + "/" + SceneProperties.workingStory + "/Page" + SceneProperties.workingPage + "/ObjectStatus";
        StreamReader reader = File.OpenText(path);
        string jsonString = reader.ReadLine();
        reader.Close();
        JSONNode myData = new JSONClass();
        myData = JSONNode.LoadFromBase64(jsonString);

        return myData;
    }
}
