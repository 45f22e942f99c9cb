/*
 * Restarts the attached AudioSource on start, and PlayStopAudio, which PlayStopMusicButton reaches
 * by SendMessage, toggles it between playing and stopped.
 */
using UnityEngine;

public class HandleMusic : MonoBehaviour {

	private AudioSource myPlayer;

	// Use this for initialization
	void Start () {
		myPlayer=GetComponent<AudioSource>();
		myPlayer.Stop();
		myPlayer.Play();
	}
	
	private void PlayStopAudio(){
		if(myPlayer.isPlaying){
			myPlayer.Stop();
		}
		else{
			myPlayer.Play();
		}
	}
	
	
}
