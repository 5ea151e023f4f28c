using UnityEngine;

public class JustOneHeavyVechileOnScene : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by every instance; the vehicle holding it frees it when it falls
	/// behind or is destroyed.
	/// </summary>
	public static bool isHeavyVechileOnScene=false;
	bool holdsTheSlot;

	// Use this for initialization
	void Start () {
		if (isHeavyVechileOnScene) {
			Destroy(gameObject);
		}
		else{
			isHeavyVechileOnScene=holdsTheSlot=true;
		}	
	}

	void OnBecameInvisible(){
		// Only frees the slot once the vehicle is behind the player.
		if (playerBIKEControl.thisPosition.z > transform.position.z) {
			Destroy (gameObject,1);
			isHeavyVechileOnScene=holdsTheSlot=false;
		}
	}

	void OnDestroy(){
		if (holdsTheSlot) {
			isHeavyVechileOnScene=false;
		}
	}
}
