/*
 * Drives the menu flow from the main menu through the boat, environment, mode and level screens,
 * and sells locked items for coins. Selections and the coin total live in PlayerPrefs. The Init
 * methods read them back into toggle groups, while the Select handlers go through lock checks that
 * either store an unlocked choice at once or open the purchase or insufficient-coins dialogue with
 * one matching yes or OK button. The chosen GameObject is kept in selecttrain, selectEnv or
 * selectLevel, so the matching YES handler can call Purchased on it and then refresh the coins and
 * toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenu : MonoBehaviour {

    public GameObject LevelSelection;
    public GameObject LevelContants;
    public GameObject ModeSelection;

    public Text totalCoins;
    public Text totalCoinsVehicleSelection;
    public Text totalCoinsEnvSelection;
    public Text PurchaseText;
    public Text LEVELCOINText;

    /// <summary>
    /// CAM_TARGET.target is pointed at whichever boat is currently shown while browsing.
    /// </summary>
    public MOUSEORBIT1 CAM_TARGET;
    /// <summary>
    /// Boats in browse order; currentvehicle indexes this array, and TrainLockController reads each
    /// boat's LockController from it.
    /// </summary>
    public GameObject[] cars;

    /// <summary>
    /// Set by the lock checks and read by YESTrain, YESEnv and YESLevel, so each YES acts on the
    /// item from the most recent check of its kind.
    /// </summary>
    GameObject  selecttrain;
    GameObject  selectEnv;
    GameObject  selectLevel;

    public GameObject TrainContent;
    public GameObject EnvContent;
    public GameObject OptionContent;
    public GameObject Vehicle_Bg;
    public GameObject PurchaseDialogue;
    public GameObject InsufficentDialogue;

    public GameObject yesTrainBtn;
    public GameObject yesEnvBtn;
    public GameObject yesLevelBtn;
    public GameObject oKTrainBtn;
    public GameObject oKEnvBtn;
    public GameObject okLevelBtn;

    public LoadingSpin LoadingScript;
    public GameObject snowEffect;
    public ColorManager gamePlayColor;
    public GameObject BlackOut;
    public GameObject MainMenu;
    public GameObject VehicleSelection;
    public GameObject EnvSelection;

    /// <summary>
    /// Coin total cached from PlayerPrefs by ResetCoins; every affordability check compares a price
    /// against this copy, not the stored value.
    /// </summary>
    int tCoins;
    /// <summary>
    /// Index into cars of the boat on screen; NextVehicle and previousVehicle move it,
    /// NextClickVSelect resets it to 0, and YESTrain stores it as the selected boat.
    /// </summary>
    int currentvehicle;

    /// <summary>
    /// Each time the menu is enabled, it sets the time scale back to 1, shows the main menu and
    /// hides both dialogues and all six yes/OK buttons. It then reloads coins and rebuilds every
    /// toggle group from PlayerPrefs.
    /// </summary>
    void OnEnable()
    {
        Time.timeScale=1;
        BlackOut.SetActive(true);
        MainMenu.SetActive(true);
        VehicleSelection.SetActive(false);
        EnvSelection.SetActive(false);
        InsufficentDialogue.SetActive(false);
        PurchaseDialogue.SetActive(false);

        yesTrainBtn.SetActive(false);
        yesEnvBtn.SetActive(false);
        yesLevelBtn.SetActive(false);
        okLevelBtn.SetActive(false);
        oKTrainBtn.SetActive(false);
        oKEnvBtn.SetActive(false);

        ResetCoins();

        InitTrains();
        InitEnv();
        InitOption();
        InitLevel();
        InitColor(PlayerPrefs.GetInt("SelectedTrainNum"));
    }

    void ResetCoins()
    {

        // A missing key reads as 0, so a fresh install starts with 0 coins on all four labels.
        tCoins = PlayerPrefs.GetInt("TrainTotalCoins");

        totalCoins.text = tCoins.ToString ();
        totalCoinsVehicleSelection.text = tCoins.ToString ();
        totalCoinsEnvSelection.text = tCoins.ToString ();
        LEVELCOINText.text = tCoins.ToString ();
    }


    /// <summary>
    /// Applies gamePlayColor.cOne whatever trainNum is passed in.
    /// </summary>
    void InitColor(int trainNum)
    {
        gamePlayColor.colorCangeNow (gamePlayColor.cOne);
    }

    /// <summary>
    /// Turns on only the child toggle at the stored boat index and turns the rest off. Indices 2
    /// and 3 also move the strip to x 300, and 4 and 5 move it to x -384; 0 and 1 leave it in
    /// place. A stored index past the child count leaves every toggle off.
    /// </summary>
    void InitTrains()
    {
        int selected = PlayerPrefs.GetInt("SelectedTrainNum");
        for(int counter=0;counter<TrainContent.transform.childCount;counter++)
        {
            GameObject temp=TrainContent.transform.GetChild(counter).gameObject;
            if (counter == selected)
            {
                if(!temp.GetComponent<Toggle>().isOn)
                {
                    temp.GetComponent<Toggle>().isOn=true;
                }

                if (counter == 2 || counter == 3) {
                    TrainContent.transform.position = new Vector3 (300f, TrainContent.transform.position.y, TrainContent.transform.position.z);
                }

                if (counter == 4 || counter == 5) {
                    TrainContent.transform.position = new Vector3 (-384, TrainContent.transform.position.y, TrainContent.transform.position.z);
                }

            }
            else
            {
                temp.GetComponent<Toggle>().isOn=false;
            }

        }
    }


    /// <summary>
    /// Toggle handler that receives a boat index; all of the work is done in TrainLockController.
    /// </summary>
    public void TrainSelect(int tval)
    {
        TrainLockController (tval);
    }

    /// <summary>
    /// Same pattern as InitTrains, on the environment strip. A stored index of 2 or 3 moves the
    /// strip to x -134, and index 2 also makes the snow option toggle interactable. When the
    /// selected toggle was off, yesTrainBtn is shown and the other yes buttons are hidden before it
    /// is turned on.
    /// </summary>
    void InitEnv()
    {
        int selected = PlayerPrefs.GetInt("SelectedEnvNum");
        for(int counter=0;counter<EnvContent.transform.childCount ;counter++)
        {
            GameObject temp=EnvContent.transform.GetChild(counter).gameObject;
            if (counter == selected) {
                if(!temp.GetComponent<Toggle>().isOn)
                {
                    yesTrainBtn.SetActive (true);
                    yesEnvBtn.SetActive (false);
                    yesLevelBtn.SetActive (false);

                    temp.GetComponent<Toggle>().isOn=true;
                }


                if (counter == 2 || counter == 3) {
                    EnvContent.transform.position = new Vector3 (-134, EnvContent.transform.position.y, EnvContent.transform.position.z);
                    if(counter == 2)
                          snowEffect.GetComponent<Toggle>().interactable=true;
                }

            } else {
                temp.GetComponent<Toggle>().isOn=false;
            }
                
        }
    }

    void InitLevel()
    {
        // Default 0 means the first level toggle is on when nothing has been stored yet.
        int selected=PlayerPrefs.GetInt("SelectedLevel",0);
        for (int counter = 0; counter < LevelContants.transform.childCount; counter++) {
            GameObject temp = LevelContants.transform.GetChild (counter).gameObject;

            if (counter == selected) {
                if (!temp.GetComponent<Toggle> ().isOn) {
                    yesTrainBtn.SetActive (true);
                    yesEnvBtn.SetActive (false);
                    yesLevelBtn.SetActive (false);
                    PurchaseDialogue.SetActive (false);

                    temp.GetComponent<Toggle> ().isOn = true;
                }


                // Same shift as InitEnv, on the level strip; it also uses the environment snow rule.
                if (counter == 2 || counter == 3) {
                    LevelContants.transform.position = new Vector3 (-134, LevelContants.transform.position.y, LevelContants.transform.position.z);
                    if(counter == 2)

                        snowEffect.GetComponent<Toggle>().interactable=true;
                }

            } else {
                temp.GetComponent<Toggle>().isOn=false;
            }
                

                
        }
    }


    /// <summary>
    /// Stores the mode. ClickNextLevelSelect treats 0 as going straight to play and any other value
    /// as opening level selection.
    /// </summary>
    public void ModeSelect(int val)
    {
        print ("Value Changed " + val);
        PlayerPrefs.SetInt ("Mode", val);
    }

    public void EnvoirmentSelect(int eValue)
    {
        EnvLockController (eValue);
    }

    public void LevelSelect(int val)
    {
        LevelLockController (val);
    }

    /// <summary>
    /// Same single-toggle rebuild for options; only stored index 3 moves the strip, to x -71.
    /// </summary>
    void InitOption()
    {
        int selected = PlayerPrefs.GetInt("SelectedOptionNum");
        for(int counter=0;counter<OptionContent.transform.childCount;counter++)
        {
            GameObject temp=OptionContent.transform.GetChild(counter).gameObject;
            if (counter == selected)
            {
                if(!temp.GetComponent<Toggle>().isOn)
                {
                    temp.GetComponent<Toggle>().isOn=true;
                }

                if(counter==3)
                {
                    OptionContent.transform.position=new Vector3(-71,OptionContent.transform.position.y,OptionContent.transform.position.z);
                }


            }
            else
            {
                temp.GetComponent<Toggle>().isOn=false;
            }

        }
    }

    /// <summary>
    /// Stores the option immediately, with no lock or price check, unlike the boat, environment and
    /// level choices.
    /// </summary>
    public void OptionSelect(int oValue)
    {
        PlayerPrefs.SetInt("SelectedOptionNum",oValue);
    }

    /// <summary>
    /// A boat index leads to one of three outcomes. If the boat is locked and affordable, the
    /// purchase dialogue opens with the yes-boat button. If it is locked and too dear, the
    /// insufficient dialogue opens with the OK-boat button. If it is unlocked, the index is stored
    /// as SelectedTrainNum at once. For example, with 500 coins a locked boat priced 400 asks about
    /// 400 coins, while one priced 600 opens the insufficient dialogue. An x outside cars raises
    /// IndexOutOfRangeException.
    /// </summary>
    void TrainLockController(int x)
    {
        
        print ("XXX" + x);
        selecttrain = cars [x];
        if (selecttrain.GetComponent<LockController> ().isLock) {
            if (tCoins >= selecttrain.GetComponent<LockController> ().price) {
                yesTrainBtn.SetActive (true);
                yesEnvBtn.SetActive (false);
                yesLevelBtn.SetActive (false);
                PurchaseDialogue.SetActive (true);
                InitColor (x);

                PurchaseText.text = "Do You Want to Purchase Boat for " + selecttrain.GetComponent<LockController> ().price + " Coins ??";
            } else {
                oKTrainBtn.SetActive (true);
                oKEnvBtn.SetActive (false);
                okLevelBtn.SetActive (false);
                InitColor (x);
                InsufficentDialogue.SetActive (true);
            }

        } else {
           
            PlayerPrefs.SetInt ("SelectedTrainNum", x);

            InitColor (PlayerPrefs.GetInt("SelectedTrainNum"));

        }

    }

    /// <summary>
    /// The stored boat index comes from currentvehicle, while Purchased is called on selecttrain.
    /// ResetValues then rereads the coin labels after the purchase, and InitTrains re-marks the
    /// toggles.
    /// </summary>
    public void YESTrain()
    {

        PlayerPrefs.SetInt("SelectedTrainNum",currentvehicle);
        selecttrain.GetComponent<LockController> ().Purchased ();
        ResetValues ();
        InitTrains ();
    }

    /// <summary>
    /// Rereads coins and closes whichever dialogue is open; each YES handler uses it after buying.
    /// </summary>
    void ResetValues()
    {
        ResetCoins ();
        if (PurchaseDialogue.activeSelf) {
            PurchaseDialogue.SetActive (false);
        }
        if (InsufficentDialogue.activeSelf) {
            InsufficentDialogue.SetActive (false);
        }
    }

    /// <summary>
    /// Cancel for any purchase. Nothing is saved for the declined item, so rebuilding the three
    /// toggle groups from PlayerPrefs puts the toggles back on the stored choices before both
    /// dialogues close.
    /// </summary>
    public void NO()
    {

        InitTrains ();
        InitEnv ();
        InitLevel ();

       
        if (PurchaseDialogue.activeSelf) {
            PurchaseDialogue.SetActive (false);
        }
        if (InsufficentDialogue.activeSelf) {
            InsufficentDialogue.SetActive (false);
        }
    }

    /// <summary>
    /// Each OK handler for the insufficient dialogue rebuilds only its own toggle group, then
    /// closes both dialogues.
    /// </summary>
    public void OKTrain()
    {
        InitTrains ();
        if (PurchaseDialogue.activeSelf) {
            PurchaseDialogue.SetActive (false);
        }
        if (InsufficentDialogue.activeSelf) {
            InsufficentDialogue.SetActive (false);
        }
    }



    public void OKEnv()
    {
        InitEnv ();
        if (PurchaseDialogue.activeSelf) {
            PurchaseDialogue.SetActive (false);
        }
        if (InsufficentDialogue.activeSelf) {
            InsufficentDialogue.SetActive (false);
        }
    }


    public void OKLevel()
    {
        InitLevel ();
        if (PurchaseDialogue.activeSelf) {
            PurchaseDialogue.SetActive (false);
        }
        if (InsufficentDialogue.activeSelf) {
            InsufficentDialogue.SetActive (false);
        }
    }
    /// <summary>
    /// Same three-way check as TrainLockController, applied to the environment child at index x and
    /// using the yes-environment and OK-environment buttons. An unlocked environment is stored as
    /// SelectedEnvNum, and no colour is applied on this path.
    /// </summary>
    void EnvLockController(int x)
    {


        selectEnv = EnvContent.transform.GetChild (x).gameObject;
        if (selectEnv.GetComponent<LockController> ().isLock) {
            if(tCoins>=selectEnv.GetComponent<LockController>().price)
            {
                PurchaseText.text = "Do You want to Purchase Enviorment to " + selectEnv.GetComponent<LockController> ().price;
                PurchaseDialogue.SetActive (true);
                yesTrainBtn.SetActive (false);
                yesLevelBtn.SetActive (false);
                yesEnvBtn.SetActive (true);

            }
            else
            {
                oKTrainBtn.SetActive (false);
                okLevelBtn.SetActive (false);
                oKEnvBtn.SetActive (true);
                InsufficentDialogue.SetActive (true);
            }
        }
        else
        {
            PlayerPrefs.SetInt("SelectedEnvNum",x);
        }

    }

    /// <summary>
    /// After buying, an environment whose LockController id is 2 leaves the options alone. For any
    /// other id, if the snow toggle is not interactable, the option is reset to 0 and the option
    /// group rebuilt before coins and environments refresh.
    /// </summary>
    public void YESEnv()
    {
        
        selectEnv.GetComponent<LockController> ().Purchased ();

        if (selectEnv.GetComponent<LockController> ().id == 2) {
        }
        else if(!snowEffect.GetComponent<Toggle>().interactable)
        {
            PlayerPrefs.SetInt("SelectedOptionNum",0);
            InitOption ();
        }
      
        ResetValues ();
        InitEnv ();

    }



    /// <summary>
    /// LevelLockController must have run first, because selectLevel is assigned only there.
    /// </summary>
    public void YESLevel()
    {

        selectLevel.GetComponent<LockController> ().Purchased ();
        ResetValues ();
        InitLevel ();
    }
		


    /// <summary>
    /// Opens boat selection. It hides every boat, runs the lock check for boat 0 (which can open a
    /// dialogue), switches panels and aims the camera at boat 0.
    /// </summary>
    public void NextClickVSelect()
    {
        SoundController.Static.playVS ();
        for (int i = 0; i < cars.Length; i++)
            cars [i].SetActive (false);
        
        // Browsing restarts at boat 0, so that is the boat selected here.
        currentvehicle = 0;
        TrainSelect (currentvehicle);
        Vehicle_Bg.SetActive (false);
        BlackOut.SetActive(true);
        EnvSelection.SetActive (false);
        VehicleSelection.SetActive (true);
        MainMenu.SetActive (false);
        ModeSelection.SetActive (false);

        cars [0].SetActive (true);
        CAM_TARGET.target = cars [0].transform;
    }

    /// <summary>
    /// Steps one boat forward and stops at the last one. The lock image and price text of the boat
    /// being left are hidden before it is deactivated. Only currentvehicle and the camera change
    /// here, and no lock check runs.
    /// </summary>
    public void NextVehicle()
    {
        if (currentvehicle < cars.Length - 1) {
            cars [currentvehicle].GetComponent<LockController> ().lockImage.SetActive (false);
            cars [currentvehicle].GetComponent<LockController> ().priceText.enabled = false;
            cars [currentvehicle].SetActive (false);
            currentvehicle++;

            cars [currentvehicle].SetActive (true);
            CAM_TARGET.target = cars [currentvehicle].transform;
        }
    }

    public void NextModeSelect()
    {
        Vehicle_Bg.SetActive (false);
        BlackOut.SetActive(true);
        EnvSelection.SetActive (false);
        VehicleSelection.SetActive (false);
        MainMenu.SetActive (false);
        ModeSelection.SetActive (true);
        LevelSelection.SetActive (false);
    }

    /// <summary>
    /// Mirror of NextVehicle, stepping back and stopping at index 0.
    /// </summary>
    public void previousVehicle()
    {
        if (currentvehicle > 0) {
            cars [currentvehicle].GetComponent<LockController> ().lockImage.SetActive (false);
            cars [currentvehicle].GetComponent<LockController> ().priceText.enabled = false;
            cars [currentvehicle].SetActive (false);
            currentvehicle--;

            cars [currentvehicle].SetActive (true);
            CAM_TARGET.target = cars [currentvehicle].transform;
        }
    }


    /// <summary>
    /// Moves to environment selection and reruns the lock check on the boat being shown. A locked
    /// boat opens its dialogue here, and an unlocked one is stored as the selected boat.
    /// </summary>
    public void NextClickESelect()
    {
        SoundController.Static.PlayES ();
        for (int i = 0; i < cars.Length; i++)
            cars [i].SetActive (false);

        Vehicle_Bg.SetActive (true);
        print ("Current Vehicle" + currentvehicle);
        TrainSelect (currentvehicle);
        BlackOut.SetActive(true);
        EnvSelection.SetActive (true);
        VehicleSelection.SetActive (false);
        MainMenu.SetActive (false);

    }

    /// <summary>
    /// Asks AdsManager for an interstitial, then starts gameplay loading through LoadingScript.
    /// </summary>
    public void Play()
    {
		
        AdsManager.Instance.showChartBoostInterstitial ();
        print("ChartBoost");

        BlackOut.SetActive(true);
        Vehicle_Bg.SetActive (true);

        LoadingScript.GamePlayLoading();

    }


    /// <summary>
    /// Goes back through NextClickVSelect, so browsing returns to boat 0 and its lock check reruns;
    /// the panels are then set again.
    /// </summary>
    public void BackClickETV()
    {
        SoundController.Static.playVS ();
        NextClickVSelect ();
        BlackOut.SetActive(true);
        EnvSelection.SetActive (false);
        VehicleSelection.SetActive (true);
        MainMenu.SetActive (false);
    }

    /// <summary>
    /// Hides every boat and shows the main menu and mode selection panels together.
    /// </summary>
    public void BackClickVTM()
    {
        SoundController.Static.PlayMainMenu ();
        for (int i = 0; i < cars.Length; i++)
            cars [i].SetActive (false);

        Vehicle_Bg.SetActive (true);
        BlackOut.SetActive(true);
        EnvSelection.SetActive (false);
        VehicleSelection.SetActive (false);
        MainMenu.SetActive (true);
        ModeSelection.SetActive (true);
    }

    public void BackClickMTM()
    {
        Vehicle_Bg.SetActive (true);
        MainMenu.SetActive (true);
        ModeSelection.SetActive (false);
    }

    /// <summary>
    /// Opens a fixed store search page through Application.OpenURL.
    /// </summary>
    public void MoreAppsClicked()
    {
        Application.OpenURL ("https://play.google.com/store/search?q=galnotix%20games&c=apps&hl=en");
    }

    /// <summary>
    /// Same three-way check for the level child at index x, using the yes-level and OK-level
    /// buttons. An unlocked level is stored as SelectedLevel.
    /// </summary>
    public void LevelLockController(int x)
    {


        selectLevel = LevelContants.transform.GetChild (x).gameObject;
        if (selectLevel.GetComponent<LockController> ().isLock) {
            if(tCoins>=selectLevel.GetComponent<LockController>().price)
            {
                PurchaseText.text = "Do You want to Purchase Enviorment to " + selectLevel.GetComponent<LockController> ().price;
                PurchaseDialogue.SetActive (true);
                yesTrainBtn.SetActive (false);
                yesEnvBtn.SetActive (false);
                yesLevelBtn.SetActive (true);

            }
            else
            {
                oKTrainBtn.SetActive (false);
                oKEnvBtn.SetActive (false);
                okLevelBtn.SetActive (true);
                InsufficentDialogue.SetActive (true);
            }
        }
        else
        {
            PlayerPrefs.SetInt("SelectedLevel",x);
        }

    }

    /// <summary>
    /// Mode 0, which is also what an unset key reads as, skips level selection and calls Play
    /// directly.
    /// </summary>
    public void ClickNextLevelSelect()
    {
        Vehicle_Bg.SetActive (false);
        BlackOut.SetActive (true);
        EnvSelection.SetActive (false);
        VehicleSelection.SetActive (false);
        MainMenu.SetActive (false);
        ModeSelection.SetActive (false);

        if (PlayerPrefs.GetInt ("Mode") == 0) {
            Play ();
        }
        else 
            LevelSelection.SetActive (true);

    }

    /// <summary>
    /// Returns from level selection to the environment panel with every other panel hidden.
    /// </summary>
    public void BackTOEnviron()
    {
        Vehicle_Bg.SetActive (false);
        BlackOut.SetActive (true);
        EnvSelection.SetActive (true);
        VehicleSelection.SetActive (false);
        MainMenu.SetActive (false);
        ModeSelection.SetActive (false);
        LevelSelection.SetActive (false);

    }
}
