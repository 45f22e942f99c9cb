/*
 * Acts as a music toggle button: on start its sprite mirrors the shared SceneProperties.playMusic
 * flag, and each click flips the flag, swaps the sprite and tells the object tagged MusicPlayer to
 * run PlayStopAudio.
 */
using UnityEngine;

public class MasterAudioManager : ClickHandler {

	public Sprite musicOn;
	public Sprite musicOff;
	// Use this for initialization
	void Start () {
		if(SceneProperties.playMusic == true)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = musicOn;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = musicOff;
		}
	}

	public override void ClickReaction()
	{
		if(SceneProperties.playMusic == true)
		{
			SceneProperties.playMusic = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = musicOff;
		}
		else
		{
			SceneProperties.playMusic = true;
			gameObject.GetComponent<SpriteRenderer>().sprite = musicOn;
		}
		// By this point the flag already holds its new value when the message goes out.
		GameObject MasterMusicObj = GameObject.FindGameObjectWithTag("MusicPlayer");
		MasterMusicObj.SendMessage("PlayStopAudio");
	}
}
