using UnityEngine;

public class CloseCall : MonoBehaviour {
	public  int score;
	Vector3 entrancePoint;

	void Start () {
		
	}
	
	void OnTriggerEnter(Collider inc){
		if (inc.tag.Contains ("Player")) {
			entrancePoint = inc.transform.position;
		}
	}
	void OnTriggerExit(Collider inc){
		if (inc.tag.Contains ("Player")) {
			float distance = Vector3.Distance (inc.transform.position, entrancePoint);

			// The bonus needs more than 10 units travelled between entering and leaving the zone.
			if(distance > 10.0f){
					UIControl.Static.SetScore(score);
			}
		}
	}
}
