/*
 * On click, activates the popup and each direct child, since a child can stay inactive under an
 * active parent.
 */
using UnityEngine;

public class ShowPopup : ClickHandler{
    public GameObject popup;
    public override void ClickReaction() {
        PopShow();
    }
    private void PopShow() {
        popup.SetActive(true);
        for (int i = 0; i < popup.transform.childCount; i++) {
            popup.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
