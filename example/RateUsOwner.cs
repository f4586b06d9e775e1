using UnityEngine;

// Owns a RateUsDialog, as a game script would: shows it, draws it from its own OnGUI and logs the
// button clicked.
public class RateUsOwner : MonoBehaviour
{
	RateUsDialog dialog;

	void Start()
	{
		dialog = new RateUsDialog();
		dialog.RateUs_Button_Sure_OnClick += () => Debug.Log("Rate us: sure");
		dialog.RateUs_Button_Later_OnClick += () => Debug.Log("Rate us: not now");
		dialog.Show();
	}

	void OnGUI()
	{
		dialog.OnGUI();
	}
}
