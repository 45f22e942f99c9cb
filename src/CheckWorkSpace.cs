/*
 * Keeps a draggable object inside the sprite bounds of the WorkArea-tagged object and keeps its
 * scale between 0.25 and 1.5. When a pan ends, CheckBound picks the nearest in-bounds x and y and
 * runs again half a second later. Update glides the object there at returnSpeed units per second.
 */
using UnityEngine;

using TouchScript.Gestures.Simple;

public class CheckWorkSpace : MonoBehaviour {

	GameObject area;

	/// <summary>
	/// Half-width and half-height of the area sprite in world units, read on each enable.
	/// </summary>
	Vector3 areaBound;
	bool fixingPosition;
	/// <summary>
	/// Target for the glide; it starts at the release position.
	/// </summary>
	float xMov;
	float yMov;

	public float returnSpeed = 10;

	void OnEnable(){
		area = GameObject.FindGameObjectWithTag("WorkArea");
		areaBound =  area.GetComponent<SpriteRenderer>().bounds.extents;
		GetComponent<SimplePanGesture>().PanStarted += startPanHandler;
		GetComponent<SimplePanGesture>().PanCompleted += endPanHandler;
	}
	
	void OnDisable() {
		GetComponent<SimplePanGesture>().PanStarted -= startPanHandler;
		GetComponent<SimplePanGesture>().PanCompleted -= endPanHandler;
	}

	void Update(){
		if(fixingPosition){
			Vector3 posMov = new Vector3(xMov,yMov,transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position,posMov,returnSpeed*Time.deltaTime);
			// Vector3.MoveTowards returns the target itself once it is within one step, so this
			// equality ends the glide.
			if(transform.position==posMov){
				fixingPosition = false;
			}
		}

		// Only x is tested, and both x and y are set: a scale of (2, 1, 1) becomes (1.5, 1.5, 1).
		if (transform.localScale.x >= 1.5) {
			transform.localScale = new Vector3(1.5f,1.5f,transform.localScale.z);
		}
		if (transform.localScale.x <= 0.25) {
			transform.localScale = new Vector3(0.25f,0.25f,transform.localScale.z);
		}

	}

	/// <summary>
	/// A new drag stops any glide back already under way, and the repeated check of the last drag.
	/// </summary>
	void startPanHandler(object sender, System.EventArgs e){
		fixingPosition = false;
		CancelInvoke("CheckBound");
	}

	void endPanHandler(object sender, System.EventArgs e){
		// An axis that is already in bounds keeps its current value as the target.
		xMov = transform.position.x;
		yMov = transform.position.y;
		CheckBound ();
		// Repeats the check after half a second; a new pan cancels it.
		Invoke ("CheckBound", 0.5f);
	}

	void CheckBound(){
		// For example, with the area at x 0 and half-width 4, an object released at 5.2 gets
		// target x 4.
		if (transform.position.x > area.transform.position.x + areaBound.x) {
			xMov = area.transform.position.x + areaBound.x;
			fixingPosition = true;
		}
		else if(transform.position.x < area.transform.position.x - areaBound.x){
			xMov = area.transform.position.x - areaBound.x;
			fixingPosition = true;
		}
		if (transform.position.y > area.transform.position.y + areaBound.y) {
			yMov= area.transform.position.y + areaBound.y;
			fixingPosition = true;
		}
		else if(transform.position.y < area.transform.position.y - areaBound.y){
			yMov= area.transform.position.y - areaBound.y;
			fixingPosition = true;
		}
	}
}
