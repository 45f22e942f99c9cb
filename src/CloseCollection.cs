/*
 * Close, reached by message, deactivates this object and destroys its children tagged
 * "Collection".
 */
using UnityEngine;

public class CloseCollection : MonoBehaviour {

    private void Close() {
        gameObject.SetActive(false);
        foreach (Transform go in transform) {
            if (go.tag == "Collection") {
                Destroy(go.gameObject);
            }
        }
    }
}
