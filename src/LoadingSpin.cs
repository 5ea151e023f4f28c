/*
 * Shows a loading background and hides the listed objects. Then, after a short delay, it loads the
 * gameplay or main menu scene.
 */
using UnityEngine;

public class LoadingSpin : MonoBehaviour {
	
	public GameObject LoadingBg;
	public GameObject[] LoadingRawData;
	
	// Use this for initialization
	void Start () {
		LoadingBg.SetActive (false);
	}
	
	public void GamePlayLoading () { 
		
		// The time scale is reset to 1 first because Invoke runs on scaled time, and a delayed
		// call would never fire while the game is paused at 0.
		Time.timeScale = 1;
		
		LoadingBg.SetActive (true);
		
		for (int i = 0; i < LoadingRawData.Length; i++) {
			
			LoadingRawData[i].SetActive (false);
			
		}
		
		Debug.Log ("GamePlay");

		// The string must match the private method's name exactly. Gameplay waits 1 second.
		Invoke ("GamePlay",1.0f);
		
	}
	
	public void MainMenuLoading () { 
		
		Time.timeScale = 1;
		
		LoadingBg.SetActive (true);
		
		for (int i = 0; i < LoadingRawData.Length; i++) {
			
			LoadingRawData[i].SetActive (false);
			
		}
		
		Debug.Log ("MainMenu");

		Invoke ("MainMenu",0.3f);
		
	}
	
	void GamePlay () { 
		
		Application.LoadLevel ("Gameplay");
		
	}
	
	void MainMenu () { 

		Debug.Log ("MainMenuCalled");
		Application.LoadLevel ("MainMenu");
		
	}
}
