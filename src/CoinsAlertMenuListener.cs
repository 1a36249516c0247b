using UnityEngine;

// Script of SubMenus/CoinsAlertDialog: tells the player what an item costs.
public class CoinsAlertMenuListener : MonoBehaviour {
	public static int itemCost;
	public static string itemName;

	public UILabel descriptionLabel;

	void Start(){
		descriptionLabel.text = itemName + " needs " + itemCost + " bucks";
	}
	public void closeDialogButtonClicked(){
		Destroy(transform.root.gameObject);
	}
}
