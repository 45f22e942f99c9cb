/*
 * While Escape is held, every child of this object is activated each frame, which shows the
 * closing popup; ClosePopup deactivates them all again.
 */
using UnityEngine;

public class HandleGameClosure : MonoBehaviour {
	
	// Update is called once per frame
	void  Update () 
	{
		if( Input.GetKey(KeyCode.Escape))
		{
			ShowClosurePopup();
		}
	}
	
	private void ShowClosurePopup()
	{
		for(int i=0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}

	}
	
	private void ClosePopup()
	{
		for(int i=0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
