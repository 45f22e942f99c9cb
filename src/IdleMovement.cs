/*
 * After a random delay of up to five seconds, the object starts drifting upward at speed and
 * reverses direction every timeToChange seconds, so it bobs back and forth.
 */
using UnityEngine;

public class IdleMovement : MonoBehaviour {
	public float speed = 0.1f;
	public float rotation = 5f;
	public float timeToChange = 1f;

	private float actualSpeed;
	private float actualRotation;

	// Use this for initialization
	void Start () {
		Invoke("StartAnimation", Random.Range(0,5f));
	}

	void FixedUpdate()
	{
		transform.Translate(Vector3.up * actualSpeed * Time.deltaTime);
	}
	
	void SetMovement () 
	{
		// Negating reverses the drift, for example 0.1 becomes -0.1, and rescheduling itself keeps
		// the cycle running.
		actualSpeed *= -1f;
		actualRotation = rotation * -1f;
		Invoke("SetMovement", timeToChange);
	}
	
	void StartAnimation()
	{
		actualSpeed = speed;
		actualRotation = rotation;
		Invoke("SetMovement", timeToChange);	
	}
}
