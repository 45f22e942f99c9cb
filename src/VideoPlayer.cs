/*
 * On scene start, plays a fixed movie file from persistentDataPath full screen.
 */
using UnityEngine;

public class VideoPlayer : MonoBehaviour {

	void Start () {
        Handheld.PlayFullScreenMovie(Application.persistentDataPath + "/" + "RegalFairy_APP_Oblavan_ITA.mp4");
	}
}
