/*
 * Keeps this whole GameObject alive across scene loads, from Awake onward.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
}
