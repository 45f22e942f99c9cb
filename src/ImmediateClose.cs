using UnityEngine;

public class ImmediateClose : MonoBehaviour {

	// Update is called once per frame
	void  Update () 
	{
		// Escape is also the Android back button, so pressing back quits the app.
		if( Input.GetKey(KeyCode.Escape)){
			CloseGame();
		}
	}

	private void CloseGame()
	{
		Application.Quit();
	}
}
