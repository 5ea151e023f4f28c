using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour {

	public static UIControl Static;

	public Text scoreText;
	// The "+score" popup; IncrementScoreHandler hides it when its animation ends.
	public GameObject incScore;
	int score;

	void Awake () {
		Static = this;
	}

	public void SetScore (int n) {
		score += n;
		scoreText.text = score.ToString ();
		incScore.SetActive (true);
	}
}
