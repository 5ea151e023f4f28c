/*
 * Runs the bus-picking panel. Start reads the saved coin total and each bus's unlock flag from
 * PlayerPrefs, and shows the first child of a locked bus as its lock overlay. SelectBusNum is the
 * only method that saves the chosen number. SelectBus checks only the overlay and then opens the
 * environment panel. The purchase methods check the saved coins against a price, take the price
 * off, save the unlock flag and update the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelection : MonoBehaviour
{
    public GameObject BlackOut;
    public GameObject EnvSelection;
    public Text TotalCoins;
    private int totalCoinsCount;
    public GameObject LockBus1;
    public GameObject LockBus2;

    public static int BIKEIndex = 0;
	// Use this for initialization
	void Start () {
        EnvSelection.SetActive(false);

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a fresh install starts
        // with no coins.
        totalCoinsCount = PlayerPrefs.GetInt("BusTotalCoins");
        TotalCoins.text = totalCoinsCount.ToString();
        // A flag of 0, which includes a key that was never saved, means locked and shows the
        // overlay; only PurchaseBus1 writes 1.
        if (PlayerPrefs.GetInt("LockBus1") == 0)
        {
            LockBus1.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            LockBus1.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockBus2") == 0)
        {
            LockBus2.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            LockBus2.transform.GetChild(0).gameObject.SetActive(false);
        }
	}
    public void SelectBusNum(int busNum)
    {
        PlayerPrefs.SetInt("SelectedBus", busNum);
    }
    public void SelectBus(GameObject bus)
    {
        // A visible lock overlay means the bus isn't owned yet, so the click does nothing.
        if (bus.transform.GetChild(0).gameObject.activeSelf)
        {
            return;
        }

        BlackOut.SetActive(true);
        EnvSelection.SetActive(true);
        gameObject.SetActive(false);

        // This logs whatever SelectBusNum saved last.
        Debug.Log("Selected Bus " + PlayerPrefs.GetInt("SelectedBus"));
    }
    public void PurchaseBus1(int price)
    {
        // The check uses the saved total, not the value cached at Start.
        totalCoinsCount = PlayerPrefs.GetInt("BusTotalCoins");
        if (totalCoinsCount >= price)
        {
            BlackOut.SetActive(true);
            LockBus1.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("LockBus1", 1);
            // For example, 500 coins and a price of 300 leave 200. A price equal to the total is
            // allowed and leaves 0.
            int totalCoins = totalCoinsCount - price;
            PlayerPrefs.SetInt("BusTotalCoins", totalCoins);
            TotalCoins.text = totalCoins.ToString();
        }
        else
        {
 
        }
    }
    /// <summary>
    /// This mirrors PurchaseBus1 but uses LockBus2 and its own saved key.
    /// </summary>
    public void PurchaseBus2(int price)
    {
        totalCoinsCount = PlayerPrefs.GetInt("BusTotalCoins");
        if (totalCoinsCount >= price)
        {
            BlackOut.SetActive(true);
            LockBus2.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("LockBus2", 1);
            int totalCoins = totalCoinsCount - price;
            PlayerPrefs.SetInt("BusTotalCoins", totalCoins);
            TotalCoins.text = totalCoins.ToString();
        }
        else
        {
            
        }
    }
    public void Close()
    {
        // Hides this panel and leaves the BlackOut backdrop showing.
        BlackOut.SetActive(true);
        gameObject.SetActive(false);
    }
}
