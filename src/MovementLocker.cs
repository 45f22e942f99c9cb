/*
 * Scrolls iconContainer sideways by the pan gesture's world delta on each frame while canDrag is
 * true. When a pan ends, a container past either limit is moved back and dragging pauses for half
 * a second. The far limit comes from the SetMaxScroll message.
 */
using UnityEngine;

using TouchScript.Gestures.Simple;

public class MovementLocker : MonoBehaviour {

	public Transform iconContainer;

	float maxScroll;
	float initialPos;
	/// <summary>
	/// Gates Update's scrolling; it is false while a snap-back holds.
	/// </summary>
	bool canDrag = true;

	void Start () {
		// Left limit, taken once at Start from the container's local x.
		initialPos = iconContainer.localPosition.x;
	}

	void OnEnable()  { 
		GetComponent<SimplePanGesture>().PanCompleted += HandleEndPan;
	}
	
	void OnDisable() {
		GetComponent<SimplePanGesture>().PanCompleted -= HandleEndPan;
	}

	void Update(){
		if(canDrag){
			Vector3 pos = GetComponent<SimplePanGesture>().WorldDeltaPosition;
			// Only x is kept, so the row never moves vertically.
			Vector3 posMov = new Vector3(pos.x,0,0);
			iconContainer.Translate(posMov);
		}
	}

	void SetMaxScroll(float scroll){
		maxScroll = scroll;
		Debug.Log ("max scroll " + maxScroll);
	}

	void HandleEndPan(object sender, System.EventArgs e)
	{
		CheckMaxPosition ();
	}

	void CheckMaxPosition(){
		if(iconContainer.localPosition.x >= (initialPos+0.1f)){
			DisableDrag();
			float posX = (initialPos+1.1f) - iconContainer.position.x;
			Vector3 posMov = new Vector3(posX,0,0);
			iconContainer.Translate(posMov);
			// While canDrag is false, Update ignores pan deltas, so the snapped position holds.
			Invoke("EnableDrag",0.5f);
		}else if(iconContainer.localPosition.x <= -maxScroll){
			DisableDrag();
			Debug.Log("andiamo a maxScroll");
			float x = (-maxScroll+0.1f);
			Vector3 pos = new Vector3(x,iconContainer.localPosition.y,iconContainer.localPosition.z);
			iconContainer.transform.localPosition = pos;
			Invoke("EnableDrag",0.5f);
		}
	}

	void EnableDrag(){
		canDrag = true;
	}

	void DisableDrag(){
		canDrag = false;
	}

}
