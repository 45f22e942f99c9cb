/*
 * Relay for a parent object. Messages that children send upwards are rebroadcast down the whole
 * hierarchy, so every child button, the sender included, gets DisableStars or
 * ActivateButtonEffects.
 */
using UnityEngine;

public class CopyMessages : MonoBehaviour {
	
	void DisableStarsToCopy(){
		Debug.Log ("attiviamo le stelle!");
		BroadcastMessage ("DisableStars", SendMessageOptions.DontRequireReceiver);
	}

	void ActivateButtonEffectsCopy(){
		BroadcastMessage ("ActivateButtonEffects", SendMessageOptions.DontRequireReceiver);
	}
}
