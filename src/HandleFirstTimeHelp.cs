/*
 * Hides its own help object on the first click it receives.
 */
using UnityEngine;
using TouchScript.Gestures;

public class HandleFirstTimeHelp : ClickHandler {
    public override void ClickReaction() {
        gameObject.SetActive(false);
    }
}
