/*
 * Shows a two-step first-launch help sequence: train selection help, then environment help once
 * the first is dismissed.
 */
using UnityEngine;

public class MainMenuHelp : MonoBehaviour {

	int FirstTimeLaunch;

	public GameObject trainSelectionHelp;
	public GameObject EnvirmentHelp;

	void Awake () {

		trainSelectionHelp.SetActive (false);
		EnvirmentHelp.SetActive (false);

		// Zero, the default when never saved, means the help has not been completed.
		FirstTimeLaunch = PlayerPrefs.GetInt ("FirstTimeLaunch");

	}
	
	// Use this for initialization
	void Start () {
		if (FirstTimeLaunch == 0) {

			showTrainSelectionHelp();

		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showTrainSelectionHelp () {

		trainSelectionHelp.SetActive (true);

	}

	public void showEnirmentHelp () {
		
		EnvirmentHelp.SetActive (true);
		
	}

	public void hideTrainSelectionHelp () {


		// Acts only while the panel is visible, so repeated calls don't reopen the next panel.
		if (trainSelectionHelp.activeSelf) {

			trainSelectionHelp.SetActive (false);

			PlayerPrefs.SetInt ("FirstTimeLaunch", 1);
			showEnirmentHelp ();
		}


	}

	public void hideEnirmentHelp () {
		
		EnvirmentHelp.SetActive (false);


	}

}
