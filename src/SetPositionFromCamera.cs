using UnityEngine;

/// <summary>
/// Places the object at a point of the main camera's view: x and y are fractions of the viewport, z is
/// the distance from the camera.
/// </summary>
public class SetPositionFromCamera : MonoBehaviour {

	void SetPosition(Vector3 viewportPoint) {
		transform.position = Camera.main.ViewportToWorldPoint(viewportPoint);
	}
}
