/*
 * Drives the player bike's indicators, headlights and a siren sound from UI calls, keeping two
 * indicator objects showing the current light state. The bike controller is looked up in the scene
 * when needed, and the siren toggle tracks its own on/off flag, which lightsOn and lightsOff do
 * not update.
 */
using UnityEngine;

public class LightAndSirenManager : MonoBehaviour {

	public GameObject lightON;
	public GameObject lightOFF;

	/// <summary>
	/// Only sirenOnOff reads or writes this; it starts false, so the first toggle turns things on.
	/// </summary>
	bool isSoundOn = false;

	playerBIKEControl mPlayerBikeControl;


	void  Awake(){

		lightOFF.SetActive (true);
		lightON.SetActive (false);
	}

	// Use this for initialization
	void Start () {

		mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();
	
	}

	public void startLeftIndicator(){

		// Looked up again on every call rather than reusing the cached reference.
		mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();
		mPlayerBikeControl.startLeftIndicator ();
	}

	public void startRightIndicator(){

		mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();
		mPlayerBikeControl.startRightIndicator ();

	}

	public void lightsOn(){

		if (!mPlayerBikeControl) {

			mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();

		}

		mPlayerBikeControl.headLightsON ();
		lightOFF.SetActive (false);
		lightON.SetActive (true);

		// The attached AudioSource is enabled or disabled to start or stop the sound.
		transform.GetComponent<AudioSource>().enabled = true;

	}

	public void lightsOff(){

		if (!mPlayerBikeControl) {
			
			mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();
			
		}

		mPlayerBikeControl.headLightOFF ();
		lightOFF.SetActive (true);
		lightON.SetActive (false);
		transform.GetComponent<AudioSource>().enabled = false;
	}

	public void sirenOnOff(){


		if (!mPlayerBikeControl) {
			
			mPlayerBikeControl = FindObjectOfType <playerBIKEControl>();
			
		}

		if (!isSoundOn) {

			lightOFF.SetActive (false);
			lightON.SetActive (true);
			transform.GetComponent<AudioSource>().enabled = true;
			isSoundOn = true;
			mPlayerBikeControl.headLightsON ();

		} else if (isSoundOn) {

			lightOFF.SetActive (true);
			lightON.SetActive (false);
			transform.GetComponent<AudioSource>().enabled = false;
			isSoundOn = false;
			mPlayerBikeControl.headLightOFF ();

		}

	}

}
