/*
 * Paints two groups of UI images with a chosen colour and stores it statically.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour {

	public static Color selectedColor=Color.black;
	public Image[] BGs;
	public Image[] BGsTrans;
	
	public Color cOne;
	public Color cTwo;
	public Color cThree;
	public Color cFour;
	public Color cFive;
	public Color cSix;
	
	public void colorCangeNow(Color newColor){

		for(int i=0;i<BGs.Length;i++){

			BGs[i].color=newColor;
		}
		for(int i=0;i<BGsTrans.Length;i++){
			
			// Translucent images keep the hue but get a fixed alpha of 175/255, about 0.69.
			BGsTrans[i].color=new Color(newColor.r,newColor.g,newColor.b,175f/255f);
		}
		selectedColor=newColor;
	}
}
