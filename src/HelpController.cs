/*
 * Hides the help objects on Start, then after 4 s, only while the saved FirstTimeTruck flag is
 * still 0, sets it, shows them all and slows time to 0.3. Hide follows 3 s later either way,
 * restoring normal speed and hiding them.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

	public GameObject[] Help;
	
	// Use this for initialization
	void Start () {

		for (int i = 0; i < Help.Length; i++) {
				
		  	Help [i].SetActive (false);

		}
		Invoke ("Show", 4f);
	}
	
	void Show(){

		if (PlayerPrefs.GetInt ("FirstTimeTruck") == 0) {

			PlayerPrefs.SetInt ("FirstTimeTruck", 1);

			for (int i = 0; i < Help.Length; i++) {
				
				if (i == 0) {
					Help [i].SetActive (true);
					Time.timeScale = 0.3f;
				}

				Help [i].SetActive (true);
			}



		}

		Invoke ("Hide", 3f);
	
	}

	public void Hide(){

		Time.timeScale = 1;

		for (int i = 0; i < Help.Length; i++) {
				
			Help [i].SetActive (false);
		}
	}
}
