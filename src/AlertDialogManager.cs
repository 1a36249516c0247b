/*
 * A dialog reads its static text and close-button flag in Start. Either button raises its static
 * event and then destroys the dialog's whole root object.
 */
using UnityEngine;

// Script of SubMenus/AlertDialog: callers set the static text and subscribe before creating it.
public class AlertDialogManager : MonoBehaviour {
	public delegate void AlertDialogButtonHandler();
	/// <summary>
	/// These events are static, so subscribers stay attached after a dialog is gone. A handler that
	/// is not removed also runs for later dialogs.
	/// </summary>
	public static event AlertDialogButtonHandler AlertDialogConfirmButtonClicked;
	public static event AlertDialogButtonHandler AlertDialogCancelButtonClicked;
	public static string descriptionText = string.Empty;
	public static bool enableCloseButton;

	public UILabel descriptionLabel;
	public GameObject closeButton;

	void Start(){
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
	}
	public void confirmButtonClicked(){
		if(AlertDialogConfirmButtonClicked != null){
			AlertDialogConfirmButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}
	public void cancelButtonClicked(){
		if(AlertDialogCancelButtonClicked != null){
			AlertDialogCancelButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}
}
