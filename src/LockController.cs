/*
 * Shows an item's lock and price from a PlayerPrefs flag keyed by prefix plus id; on purchase it
 * deducts coins and sets that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour {

	public int price;
	public Text priceText;
	int totalCoins;
	public GameObject lockImage;
	public bool isLock;
	public string prefix;
	public int id;

	public static LockController Static;

	void OnEnable(){
		
		priceText.enabled = true;
		totalCoins = PlayerPrefs.GetInt ("TrainTotalCoins");
		// Items with no price are marked owned straight away, so they open unlocked.
		if (price <= 0) {
			
			PlayerPrefs.SetInt (prefix + id, 1);

		}

		priceText.text = price.ToString();

		if (PlayerPrefs.GetInt (prefix + id) == 0) {

			Unlock (true);

		} else {

			Unlock (false);
			priceText.text = string.Empty;

		}

	}

	public void Purchased(){
		
		totalCoins = PlayerPrefs.GetInt ("TrainTotalCoins");

		totalCoins = totalCoins - price;
		// The balance is floored at zero, e.g. 50 coins minus price 80 saves 0.
		if (totalCoins <= 0) {
			totalCoins = 0;
		}

		PlayerPrefs.SetInt ("TrainTotalCoins", totalCoins);

		Debug.Log ("prefix " + prefix + " id " + id);
		PlayerPrefs.SetInt (prefix+ id, 1);

		Unlock (false);
	}

	public void Unlock(bool locked){


		isLock = locked;
		lockImage.SetActive (locked);
	}
}
