/*
 * On every physics step, hides the first child button once ten or more pages exist and shows it
 * otherwise.
 */
using UnityEngine;

public class CheckCreateVisibility : MonoBehaviour {
    private GameObject button;
	void Start () {
        button = transform.GetChild(0).gameObject;
	}
    void FixedUpdate() {
        if (SceneProperties.maxPages >= 10) {
            button.SetActive(false);
        }
        else {
            button.SetActive(true);
        }
    }
}
