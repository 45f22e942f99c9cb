/*
 * A toggle button for sound effects. The first tap runs DisableStarsToCopy on its ancestors, shows
 * its star, grows the button, plays particles for half a second and applies its pitch, chorus,
 * echo and reverb settings to the shared PlaySound. The next tap plays particles again and
 * switches all four effects off.
 */
using UnityEngine;

using TouchScript.Gestures;

public class ActivateEffects : MonoBehaviour {

	public PlaySound myPlayer;
	public GameObject starButton;
	
	public bool canPitch;
	public bool chorus;
	public bool echo;
	public bool reverber;
	
	[Range(0.0f, 2.0f)]
	public float pitch;
	public int echoDelay;
	
	
	/// <summary>
	/// True between the activating tap and the next tap or DisableStars.
	/// </summary>
	bool clicked;
	
	void OnEnable()  { 
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}
	
	void pressedHandler(object sender, System.EventArgs e)
	{
		if(!clicked){
			// SendMessageUpwards runs synchronously, so any DisableStars this triggers, on this
			// button too, finishes before the lines below set the star, scale and clicked.
			SendMessageUpwards("DisableStarsToCopy",SendMessageOptions.DontRequireReceiver);
			starButton.SetActive(true);
			
			Debug.Log ("play");
			GetComponent<ParticleSystem> ().Play ();
			clicked = true;
			// Multiplies, so the scale grows by 10% for each activation; DisableStars sets it back
			// to one.
			transform.localScale *= 1.1f;
			Invoke("StopParticles",0.5f);
			
			if(canPitch){
				myPlayer.ActivatePitch(pitch);
			}else{
				myPlayer.DeactivatePitch();
			}
			
			if(chorus){
				myPlayer.ActivateChorus();
			}else{
				myPlayer.DeactivateChorus();
			}
			
			if(echo){
				myPlayer.ActivateEcho(echoDelay);
			}else{
				myPlayer.DeactivateEcho();
			}
			
			if(reverber){
				myPlayer.ActivateReverber();
			}else{
				myPlayer.DeactivateReverber();
			}
			
		}else{
			// If the relay reaches this button, its DisableStars has already reset the scale and
			// hidden the star.
			SendMessageUpwards("DisableStarsToCopy",SendMessageOptions.DontRequireReceiver);
			GetComponent<ParticleSystem> ().Play ();
			clicked = false;
			Invoke("StopParticles",0.5f);
			
			myPlayer.DeactivatePitch();
			myPlayer.DeactivateChorus();
			myPlayer.DeactivateEcho();
			myPlayer.DeactivateReverber();
		}
	}
	
	void StopParticles(){
		GetComponent<ParticleSystem> ().Stop ();
	}
	
	void DisableStars(){
		transform.localScale = Vector3.one;
		starButton.SetActive(false);
		clicked = false;
	}
}
