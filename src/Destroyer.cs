/*
 * Destroys its object once no camera renders it any more.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
	
	void OnBecameInvisible(){
		Destroy (gameObject);
	}
}
