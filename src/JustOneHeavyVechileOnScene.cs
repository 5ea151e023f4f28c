using UnityEngine;

public class JustOneHeavyVechileOnScene : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads.
	/// </summary>
	public static bool isHeavyVechileOnScene=false;

	// Use this for initialization
	void Start () {
		if (isHeavyVechileOnScene) {
			Destroy(gameObject);
		}
		else{
			isHeavyVechileOnScene=true;
		}	
	}

	void OnBecameInvisible(){
		// Only frees the slot once the vehicle is behind the player.
		if (playerBIKEControl.thisPosition.z > transform.position.z) {
			Destroy (gameObject,1);
			isHeavyVechileOnScene=false;
		}
	}
}
