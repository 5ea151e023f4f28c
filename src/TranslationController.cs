using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles Texts between fonts. x is the font applied to Texts, and y is the next font, shown on
/// TextLabel.
/// </summary>
public class TranslationController : MonoBehaviour
{
		public Text TextLabel;
		public Font[] Fonts;
		public Text[] Texts;
		public GameObject blackout;
		public GameObject LogoEnglish;
		public GameObject LogoChinese;

		int x;
		int y;

		void Start ()
		{
		
                        // Stored as 0 before UpdateTranslation writes its own value.
                        PlayerPrefs.SetInt ("IsEnglishLanguage", 0);

		if(LogoEnglish)
			LogoEnglish.SetActive (false);
		if(LogoChinese)
			LogoChinese.SetActive (false);

				x = 0;
				// With two fonts, x=0 and y=1, so the first update shows the English logo.
				y = x + 1;
				UpdateTranslation ();
		}
		private void ChangeTranslation ()
		{	if(blackout)
				blackout.SetActive (true);
				x++;
				y++;
				UpdateTranslation ();
		}
		public void UpdateTranslation ()
		{
				// Wrap-around keeps both indices inside Fonts. An empty Fonts array would still
				// fail on indexing.
				if (x >= Fonts.Length) {
						x = 0;
			
				}
				if (y >= Fonts.Length) {
						y = 0;
			
				}
				for (int i = 0; i < (Texts.Length); i++) {
						Texts [i].font = Fonts [x];
				}
		// y==1 is treated as English, with IsEnglishLanguage stored as 0; any other y stores 1.
		if (y == 1) {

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
						TextLabel.text = Fonts [y].name;
						TextLabel.font = Fonts [y];
				}
		}

		public void TranslationClick ()
		{
				ChangeTranslation ();
	}
}
