using UnityEngine;

public class PlayStopMusicButton : ClickHandler {

	/// <summary>
	/// Does nothing when music is disabled; otherwise the tagged player must exist and receive the
	/// message, or an error is raised.
	/// </summary>
	public override void ClickReaction(){
		if(SceneProperties.playMusic){	
			GameObject musicSource=GameObject.FindGameObjectWithTag("MusicPlayer");
			musicSource.SendMessage("PlayStopAudio",null,SendMessageOptions.RequireReceiver);			
		}

	}

}
