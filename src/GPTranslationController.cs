/*
 * At startup, gives each listed Text the font indexed by the saved language setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPTranslationController : MonoBehaviour {

	public Font[] Fonts;
	public Text[] Texts;

	// Use this for initialization
	void Start () {


		for (int i = 0; i < Texts.Length; i++) {
						Texts [i].font = Fonts [PlayerPrefs.GetInt ("IsEnglishLanguage")];
				}
	}
}
