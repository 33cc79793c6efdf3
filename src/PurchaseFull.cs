/*
 * Sends purchase requests to the store SDK and, when a purchase of any of the four paid products
 * succeeds, records payment and returns to the start screen.
 */
using UnityEngine;

public class PurchaseFull : MonoBehaviour, OuyaSDK.IPurchaseListener {
	void Awake () {
	    // Registered for the object's lifetime so the success, failure and cancel callbacks reach
	    // it; OnDestroy unregisters it.
	    OuyaSDK.registerPurchaseListener(this);
	}
	void OnDestroy () {
	    OuyaSDK.unregisterPurchaseListener(this);
	}

	public void Buy(OuyaSDK.Purchasable thingToPurchase){
				// Request purchase through your IAP server
				Debug.Log("Requesting a purchase.");
				OuyaSDK.requestPurchase(thingToPurchase);		
	}

	public void OuyaPurchaseOnSuccess(OuyaSDK.Product product) {
		if(product.identifier == "pb_pay_1" || product.identifier == "pb_pay_2" || product.identifier == "pb_pay_3" || product.identifier == "pb_pay_4"){
				PlayerPrefs.SetInt("Paid", 1);
				Application.LoadLevel("startscreen");
				ModeManager.Instance.Paid = true;
		}
	}
	public void OuyaPurchaseOnFailure(int errorCode, string errorMessage) {
		Debug.LogError("OuyaPurchaseOnFailure: error=" + errorCode + " errorMessage=" + errorMessage);
	}
	public void OuyaPurchaseOnCancel() {
		Debug.LogError("OuyaPurchaseOnCancel:");
	}
}
