/*
 * Settings panel whose Close hides its own GameObject; the other methods are empty.
 */
using UnityEngine;

public class SettingController : MonoBehaviour {

	public GameObject blackOut;
	void Start () {
		
	}
	
	public void SoundController () {

	}

	public void Close()
	{
		    this.gameObject.SetActive(false);
	}
}
