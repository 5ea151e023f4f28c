using UnityEngine;

/// <summary>
/// The gameplay camera. Child 0 of the bike it follows holds the camera's rain (its child 0) and
/// snow (its child 1).
/// </summary>
public class BikeCamera : MonoBehaviour {

	public Transform targetTrans;
}
