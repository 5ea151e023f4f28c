/*
 * Awards this object's score when a player collider travels more than 10 units between entering
 * and leaving the trigger.
 */
using UnityEngine;

public class CloseCall : MonoBehaviour {
	public  int score;
	Vector3 entrancePoint;

	void Start () {
		
	}
	
	void OnTriggerEnter(Collider other){
		// Contains matches any tag that includes "Player".
		if (other.tag.Contains ("Player")) {
			entrancePoint = other.transform.position;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.tag.Contains ("Player")) {
			float distance = Vector3.Distance (other.transform.position, entrancePoint);

			if(distance > 10.0f){
					UIControl.Static.SetScore(score);
			}
		}
	}
}
