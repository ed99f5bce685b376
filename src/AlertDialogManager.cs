using System;
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour
{
	// Set these before the dialog is instantiated.
	public static string descriptionText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget;
	public static event Action AlertDialogConfirmButtonClicked;

	public Text descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;

	void Start()
	{
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
		coinWidget.SetActive(shouldShowCoinWidget);
	}

	/// <summary>
	/// The listeners are taken off before they run, so each is called once and none carries over
	/// to the next dialog.
	/// </summary>
	public void confirmButtonClicked()
	{
		Action handlers = AlertDialogConfirmButtonClicked;
		AlertDialogConfirmButtonClicked = null;
		if (handlers != null)
			handlers();
		Destroy(transform.root.gameObject);
	}

	public void closeButtonClicked()
	{
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}
}
