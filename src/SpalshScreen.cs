/*
 * Fades the logo in and loads MainMenu after 2 seconds; a tap loads it sooner and Escape quits.
 */
using UnityEngine;

public class SpalshScreen : MonoBehaviour {

    public GameObject logo;
	// Use this for initialization
	void Start () {
        Invoke("loadMenuLevel", 2);
        iTween.FadeTo(logo, 1, 1f);
        // Keeps the display awake from here on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void loadMenuLevel() {
        Application.LoadLevel("MainMenu");
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKey(KeyCode.Mouse0)) {
            loadMenuLevel();
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
