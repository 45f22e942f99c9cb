/*
 * On start, instantiates the music and logger prefabs, each only when no object tagged MusicPlayer
 * or FlurryLogger is found, avoiding duplicates.
 */
using UnityEngine;
#pragma warning disable 612
public class GenerateSingle : MonoBehaviour {

	public GameObject musicBackground;
	public GameObject flurryLogger;
	bool doOnce = false;

	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag("MusicPlayer") == null)
		{
			Instantiate (musicBackground);
		}
		if (GameObject.FindGameObjectWithTag("FlurryLogger") == null)
		{
			Instantiate (flurryLogger);
		}
	}
}
