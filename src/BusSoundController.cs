/*
 * Adds four audio sources to this object at start and loads each with its inspector-assigned clip.
 * The sources are exposed through the public fields for the hit, cross, police and fire sounds.
 */
using UnityEngine;

public class BusSoundController : MonoBehaviour {
	[HideInInspector]
	public AudioSource hitSource;
	public AudioClip hitSourceClip;

	[HideInInspector]
	public AudioSource CrossSource;
	public AudioClip CrossSourceClip;

	[HideInInspector]
	public AudioSource policeSource;
	public AudioClip policeSourceClip;

	[HideInInspector]
	public AudioSource FireSource;
	public AudioClip FireSourceClip;

	// Use this for initialization
	void Start () {
		// These sources exist only after Start runs, so the fields are null before then. Only the
		// hit source is turned down, to 0.4.
		hitSource = gameObject.AddComponent<AudioSource>();
		hitSource.volume = 0.4f;
		hitSource.clip = hitSourceClip;

		CrossSource = gameObject.AddComponent<AudioSource> ();
		CrossSource.clip = CrossSourceClip;

		policeSource = gameObject.AddComponent<AudioSource> ();
		policeSource.clip = policeSourceClip;

		FireSource = gameObject.AddComponent<AudioSource> ();
		FireSource.clip = FireSourceClip;
	}
	// Update is called once per frame
	void Update () {	
	}
}
