using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles Texts between fonts. TextLabel shows the next font, the one a click applies.
/// </summary>
public class TranslationController : MonoBehaviour
{
		public Text TextLabel;
		public Font[] Fonts;
		public Text[] Texts;
		public GameObject blackout;
		public GameObject LogoEnglish;
		public GameObject LogoChinese;

		int fontIndex;
		int nextFontIndex;

		void Start ()
		{
		
                        // Stored as 0 before UpdateTranslation writes its own value.
                        PlayerPrefs.SetInt ("IsEnglishLanguage", 0);

		if(LogoEnglish)
			LogoEnglish.SetActive (false);
		if(LogoChinese)
			LogoChinese.SetActive (false);

				fontIndex = 0;
				// With two fonts, the next one is 1, so the first update shows the English logo.
				nextFontIndex = fontIndex + 1;
				UpdateTranslation ();
		}
		private void ChangeTranslation ()
		{	if(blackout)
				blackout.SetActive (true);
				fontIndex++;
				nextFontIndex++;
				UpdateTranslation ();
		}
		public void UpdateTranslation ()
		{
				// Wrap-around keeps both indices inside Fonts. An empty Fonts array would still
				// fail on indexing.
				if (fontIndex >= Fonts.Length) {
						fontIndex = 0;
			
				}
				if (nextFontIndex >= Fonts.Length) {
						nextFontIndex = 0;
			
				}
				for (int i = 0; i < Texts.Length; i++) {
						Texts [i].font = Fonts [fontIndex];
				}
		// A next font of 1 is treated as English, with IsEnglishLanguage stored as 0; any other stores 1.
		if (nextFontIndex == 1) {

			if(LogoEnglish)
				LogoEnglish.SetActive (true);
			if(LogoChinese)
			LogoChinese.SetActive (false);

                        PlayerPrefs.SetInt ("IsEnglishLanguage", 0);

				} else {
					if(LogoChinese)
					LogoChinese.SetActive (true);
					if(LogoEnglish)
			LogoEnglish.SetActive (false);

                        PlayerPrefs.SetInt ("IsEnglishLanguage", 1);
				}
				if (TextLabel) {
						TextLabel.text = Fonts [nextFontIndex].name;
						TextLabel.font = Fonts [nextFontIndex];
				}
		}

		public void TranslationClick ()
		{
				ChangeTranslation ();
	}
}
