// Stand-in for the NerdFlurry analytics plug-in: the session and its events go to the console.
using UnityEngine;

public class NerdFlurry {
	public void StartSession(string apiKey) {
		Debug.Log("Flurry session started");
	}

	public void LogEvent(string eventName, bool timed) {
		Debug.Log("Flurry event: " + eventName);
	}
}
