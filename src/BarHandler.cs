using UnityEngine;

public class BarHandler : MonoBehaviour {

	bool isRecStarted;
	/// <summary>
	/// Seconds the bar takes to run; replaced by the SetRecLength message.
	/// </summary>
	int regLength = 60;
	// Use this for initialization
	void OnEnable () {
		RecReset ();
	}
	
	// Update is called once per frame
	void Update () { 
		if (isRecStarted) {
			Vector3 rec = Vector3.zero;
			// Each frame removes deltaTime/regLength of the current width, so the bar shrinks
			// exponentially: with regLength 10 it is about 0.37 wide after ten seconds, not zero.
			rec.x = transform.localScale.x / regLength * Time.deltaTime;
			transform.localScale -= rec;
		}
	}

	void RecStarted(){
		RecReset ();
		isRecStarted = true;
	}

	void RecStopped(){
		isRecStarted = false;
	}

	void RecReset(){
		isRecStarted = false;
		transform.localScale = new Vector3 (1, 1, 1);
	}

	void SetRecLength(int reg){
		regLength = reg;
	}

}
