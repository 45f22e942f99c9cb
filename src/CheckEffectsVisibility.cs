/*
 * Shows its child effect buttons once a recording exists. This happens at Start when the
 * AudioSource already has a clip, or when an ActivateButtonEffects message arrives. Either way,
 * activated becomes true.
 */
using UnityEngine;

public class CheckEffectsVisibility : MonoBehaviour {
	
	public AudioSource audio;

	public bool activated;

	// Use this for initialization
	void Start () {
		activated = false;
		if (audio.clip != null) {
			activated = true;
			for(int i=0;i<transform.childCount;i++){
				transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	
	void ActivateButtonEffects(){
		activated = true;
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(true);
		}
	}
	
}
