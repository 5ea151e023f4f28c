/*
 * Hides its own object when HideIncScore is sent to it.
 */
using UnityEngine;

public class IncrementScoreHandler : MonoBehaviour {

	void HideIncScore()
	{
		gameObject.SetActive (false);
	}
}
