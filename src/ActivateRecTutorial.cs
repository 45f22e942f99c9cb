/*
 * Tutorial toggle that opens tutorialScreen, plus recTutorial when buttonsStatus reports the
 * effect buttons as activated, or closes both. OnEnable also hides every child.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ActivateRecTutorial : ActivateTutorial {
	
	public GameObject recTutorial;
	public CheckEffectsVisibility buttonsStatus;

	void OnEnable()  { 
		GetComponent<TapGesture>().Tapped += pressedHandler;
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	public override void ClickReaction(){
		Debug.Log ("click");
		if (!tutorialScreen.activeSelf) {
			tutorialScreen.SetActive(true);
			if(buttonsStatus.activated){
				recTutorial.SetActive(true);
			}
		}else{
			// Closing hides recTutorial even if it was never shown.
			tutorialScreen.SetActive(false);
			recTutorial.SetActive(false);
		}
	}
}
