using UnityEngine;
using UnityEngine.UI;

public class KnockoutSummaryManager : MonoBehaviour
{
	/// <summary>
	/// Set before the summary is instantiated.
	/// </summary>
	public static string descriptionText;
	public Text descriptionLabel;

	void Start()
	{
		descriptionLabel.text = descriptionText;
	}

	public void closeButtonClicked()
	{
		Destroy(transform.root.gameObject);
	}
}
