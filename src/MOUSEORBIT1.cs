using UnityEngine;

/// <summary>
/// The menu camera; it looks at the boat shown in vehicle selection.
/// </summary>
public class MOUSEORBIT1 : MonoBehaviour {

	public Transform target;
}
