using UnityEngine;
#pragma warning disable 612
public class RotateLoading : MonoBehaviour {

	float actualRotation;
	public float speedRotation = 1f;

	// Use this for initialization
	void Start () {
		// Copied once, so changing speedRotation afterwards has no effect.
		actualRotation = speedRotation;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (0, 0, actualRotation)*Time.deltaTime);
	}
}
