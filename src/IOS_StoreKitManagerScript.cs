/*
 * Wraps native iOS store calls: PurchaseItem and RestoreProducts forward to functions linked into
 * the app through __Internal, and the string-taking callbacks relay results to static events.
 * Because the events are static, subscribers receive results from any instance.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOS_StoreKitManagerScript : MonoBehaviour {	
	
	# region Delegates
	public delegate void PurchaseCompleteEvent(string itemKey);
	public static event PurchaseCompleteEvent itemPurchaseCompleteEvent;
	
	public delegate void SuccessfullRestoreEvent(string itemKey);
	public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;
	#endregion
	
	# region Private Methods

	// Use this for initialization
	void Awake () {
	}

	// Use this for initialization
	void Start () {

	}
	
	[DllImport ("__Internal")]
	private static extern void _purchaseItem(string inApp_id);

	public static void PurchaseItem(string itemID) {
		_purchaseItem(itemID);
	}

	[DllImport ("__Internal")]
	private static extern void _restoreNonConsumableItems();
	
	public static void RestoreProducts() {
		_restoreNonConsumableItems();
	}	
	
	void InAppSuccessfull(string name) {
		// The null check is needed because raising an event with no subscribers would throw.
		if(itemPurchaseCompleteEvent != null)
			itemPurchaseCompleteEvent(name);
	}
	
	void InAppFailed(string name) {
		Debug.Log(name + " InAppFailed KEY " + name);
		// A failure reuses the purchase event, passing string.Empty instead of the item key; there
		// is no separate failure event.
		if(itemPurchaseCompleteEvent != null)
			itemPurchaseCompleteEvent(string.Empty);
	}
	
	void RestoreSuccessfull(string name) {
		Debug.Log(name + " Restore Success KEY " + name);
		if(itemRestoreSuccessfullEvent != null)
			itemRestoreSuccessfullEvent(name);
	}
	
	void RestoreFailed(string name) {
		// A restore failure is only logged; no event is raised.
		Debug.Log(name + " RestoreFailed");
	}                                                                                                                                                      
	#endregion
}
