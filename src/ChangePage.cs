/*
 * On tap, steps the shared working page forward or back and plays feedback. It then asks
 * PageLoader to redraw and the parent buttons to update, and ignores further taps for one second.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ChangePage : MonoBehaviour {
	public ParticleSystem mySystem;
	public bool forward;
	public bool back;
    /// <summary>
    /// Debounce flag, reset on enable and disable so that a button that is enabled again starts
    /// clickable.
    /// </summary>
    private bool canClick = true;
	void OnEnable () {
		canClick = true;
		GetComponent<TapGesture> ().Tapped += menuPressHandler;
	}
	void OnDisable () {
		canClick = true;
		GetComponent<TapGesture> ().Tapped -= menuPressHandler;
	}
	void menuPressHandler (object sender, System.EventArgs e) {
        if (canClick) {
            mySystem.Play();
            GetComponent<AudioSource>().Play();

            // Forward wins if both flags are set; with neither set the page index stays the same
            // but the page is still refreshed.
            if (forward) {
                SceneProperties.workingPage++;
            }
            else if (back) {
                SceneProperties.workingPage--;
            }
            // The redraw is sent after the index changes so that the loader reads the new page.
            GameObject.Find("PageLoader").SendMessage("RefreshPage", null, SendMessageOptions.DontRequireReceiver);
            SendMessageUpwards("CheckButtonVisibility", null, SendMessageOptions.DontRequireReceiver);
            canClick = false;
            Invoke("UnlockClick",1f);
        }
	}
    private void UnlockClick() {
        canClick = true;
    }
}
