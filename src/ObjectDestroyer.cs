/*
 * Deletes stickers dropped on the bin. On each physics step it raycasts forward from its own
 * transform. If that ray hits a Sticker whose AllowDestroyer allows deletion, it raycasts from the
 * main camera through the pointer, and a Bin hit plays this object's sound and destroys the
 * sticker.
 */
using UnityEngine;

public class ObjectDestroyer : MonoBehaviour {


	void FixedUpdate () {
		GameObject myObject = null;
		myObject = GetClickedGameObject();
		if (myObject != null && myObject.tag == "Sticker") {
			// Every Sticker-tagged object needs an AllowDestroyer component.
			if(myObject.GetComponent<AllowDestroyer>().canBeDeleted){
				GameObject hitObject = CheckDragInBound();
				if(hitObject !=null){
					Debug.Log ("controllo cestino "+hitObject.gameObject.name);
					if(hitObject.tag == "Bin"){
						GetComponent<AudioSource>().Play();
						Destroy(myObject);
					}
				}
			}
		}
	}

	private GameObject GetClickedGameObject()
	{
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if(Physics.Raycast(transform.position, fwd,out hit, Mathf.Infinity))
		{
			return hit.transform.gameObject;
		}
		return null;
	}

	private GameObject CheckDragInBound(){
		// Uses the last pointer position on screen.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray,out hit, Mathf.Infinity))
		{
			return hit.transform.gameObject;
		}
		return null;
	}

}
