/*
 * On click, plays particles for half a second and loads NextScene only when the typed label text
 * equals its expected answer.
 */
using UnityEngine;
using TouchScript.Gestures;

public class InAppCheck : ClickHandler {
    public MoltiplicationLabel input;
    public string NextScene;
    public override void ClickReaction() {
        GetComponent<ParticleSystem>().Play();
        Invoke("StopParticles",0.5f);
        CheckAnswer();
    }
    private void CheckAnswer() {
        if (input.text == input.answer) {
            // Clearing this keeps AutoOpener from reopening a collection in the next scene.
            SceneProperties.collection = string.Empty;
            Application.LoadLevel(NextScene);
        }
    }
    private void StopParticles() {
        GetComponent<ParticleSystem>().Stop();
    }
}
