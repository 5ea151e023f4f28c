using UnityEngine;

public class GamePlayController : MonoBehaviour {

	// The gameplay camera's script, set in the scene.
	public BikeCamera bikeCameraScript;
}
