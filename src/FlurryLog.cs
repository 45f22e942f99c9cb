/*
 * Opens a Flurry analytics session on start and logs an app-opening event, then logs a
 * section-entry event whenever a public method is called.
 */
using UnityEngine;

public class FlurryLog : MonoBehaviour {
	private NerdFlurry mNerdFlurry;
	private string FLURRY_API_KEY="YOUR_FLURRY_API_KEY";
	// Use this for initialization
	void Start () {
		mNerdFlurry=new NerdFlurry();
		mNerdFlurry.StartSession(FLURRY_API_KEY);
		mNerdFlurry.LogEvent("Apertura applicazione",false);
	}

	/// <summary>
	/// Relies on Start having created mNerdFlurry first.
	/// </summary>
	public void CreateLogStory(){
		Debug.Log("traccio");
		mNerdFlurry.LogEvent("Entrata sezione storia",false);
	}

	public void Collection(){
		Debug.Log("traccio");
		mNerdFlurry.LogEvent("Entrata sezione collezione",false);
	}
}
