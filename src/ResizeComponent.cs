/*
 * On start, scales the object's local x and y by screen size over the base size, and sets z scale
 * to 1.
 */
using UnityEngine;

public class ResizeComponent : MonoBehaviour {

	private float actualHeight;
	private float actualWidth;
	
	public int baseWidth=1190;
	public int baseHeight=640;

	// Use this for initialization
	void Start () {		
		actualWidth=Screen.width;
		actualHeight=Screen.height;		
		// Example: a 2380 by 640 screen gives factorW 2 and factorH 1, so only the width doubles.
		float factorW=actualWidth/baseWidth;		
		float factorH=actualHeight/baseHeight;		
		Debug.Log("scale H "+actualHeight+" scale W "+actualWidth+" factor H "+factorH+" factor W "+factorW);
		Vector3 myScale=new Vector3(this.transform.localScale.x*factorW,this.transform.localScale.y*factorH,1);
		this.transform.localScale=myScale;
	}

}
