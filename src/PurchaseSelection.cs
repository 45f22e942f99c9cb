/*
 * Turns a tap on this object into a purchase request on the assigned StoreManager, passing
 * fairySKU, the product ID set on this button.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;
#pragma warning disable 612
public class PurchaseSelection : MonoBehaviour {

	public string fairySKU;
	public StoreManager storeManager;

	void OnEnable () 
	{
		GetComponent<TapGesture>().Tapped += pressedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= pressedHandler;
	}
	
	void pressedHandler(object sender, EventArgs e) {
		storeManager.ClickedPurchase (fairySKU);
	}

}
