/*
 * Opens the address held in urlGoogle whenever the attached TapGesture fires while the component
 * is enabled.
 */
using UnityEngine;
using TouchScript.Gestures;

public class WebOpener : MonoBehaviour {

	public string urlGoogle;
	public string urlIos;


	private void OnEnable()
	{
		GetComponent<TapGesture>().Tapped += menuPressHandler;
	}
	
	private void OnDisable()
	{
		GetComponent<TapGesture>().Tapped -= menuPressHandler;
	}
	
	private void menuPressHandler(object sender, System.EventArgs e) {
    	Application.OpenURL(urlGoogle);
	}
}
