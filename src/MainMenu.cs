/*
 * Sets up the main menu. It restores normal time, hides every sub-panel, shows the saved coin
 * total, and opens a panel with the blackOut backdrop behind it or an external store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public GameObject BusSelection;
    public GameObject EnvSelection;
    public GameObject blackOut;
    public GameObject Loading;

    public Text TotalCoins;

    public GameObject SettingController;
    // Use this for initialization
    void Start () {
        // Time is set back to normal speed in case the scene loads while time is scaled or
        // stopped.
        Time.timeScale = 1;
        SettingController.SetActive(false);
        BusSelection.SetActive(false);
        EnvSelection.SetActive(false);
        Loading.SetActive(false);

        TotalCoins.text = PlayerPrefs.GetInt("BusTotalCoins").ToString();
	}
    public void PlayClick()
    {
        BusSelection.SetActive(true);
        blackOut.SetActive(true);
    }
    public void SettingClick()
    {
        SettingController.SetActive(true);
        blackOut.SetActive(true);
    }
    public void MoreAppsClick()
    {
        // Opens the store page in the device's browser.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
    }
}
