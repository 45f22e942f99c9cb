/*
 * On click, opens a numeric on-screen keyboard; while it is active, each frame copies its text
 * into text and the TextMesh, which InAppCheck compares with answer.
 */
using UnityEngine;
using TouchScript.Gestures;
using SimpleJSON;

public class MoltiplicationLabel : ClickHandler {
    public string text;
    public string answer;
    private TouchScreenKeyboard keyboard;

    private void Update() {
        if ((keyboard != null) && keyboard.active) {
            text = keyboard.text;
            GetComponent<TextMesh>().text = text;
        }
    }
    public override void ClickReaction() {
        keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
    }
}
