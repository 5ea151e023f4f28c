using UnityEngine;

public class playerBIKEControl : MonoBehaviour {

	/// <summary>
	/// Static, so traffic can compare its position with the bike's without a reference.
	/// </summary>
	public static Vector3 thisPosition;
	// 2 while the nitrous boost is on.
	public static int isDoubleSpeed = 1;

	public float speed;
	public GameObject headLights;
	public GameObject leftIndicator;
	public GameObject rightIndicator;

	// Update is called once per frame
	void Update () {
		transform.position = transform.position + new Vector3 (0, 0, 1) * (speed * isDoubleSpeed * Time.deltaTime);
		thisPosition = transform.position;
	}

	public void headLightsON () {
		headLights.SetActive (true);
	}

	public void headLightOFF () {
		headLights.SetActive (false);
	}

	public void startLeftIndicator () {
		leftIndicator.SetActive (true);
		rightIndicator.SetActive (false);
	}

	public void startRightIndicator () {
		rightIndicator.SetActive (true);
		leftIndicator.SetActive (false);
	}
}
