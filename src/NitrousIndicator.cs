/*
 * Drives the nitro boost meter. NitrousCount is a static value from 0 to 100 that is reset to full
 * on enable, and the nitroBG fill shows it as a fraction. setNitrosOn starts a boost only when the
 * bar is full. Update then drains the count each frame and doubles the bike's speed through
 * playerBIKEControl.isDoubleSpeed. UpdateNitrousDisplay ends the boost once the count reaches 1 or
 * below. Static points to the instance enabled most recently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class NitrousIndicator : MonoBehaviour {
    public Image nitroBG;
    public EffectController boost;
    public static NitrousIndicator Static;
	public Color startColor;
	public Color endColor;

	public GameObject scaler;
	public static float NitrousCount;                     // Current power of the nitrous

    // A scalar for how quickly the nitrous should drain when used
    public float nitrousDecrementSpeed;
	public bool isNitrousOn = false;

    public Transform barScaler;
    private playerBIKEControl gp;
    public GameObject firerain;
    private HelpController helpController;
    private bool completeboost = false;
    private int prevcam=0;
    public Animator anim;
    void OnEnable()
    {
        // Each enable starts with a full meter.
        NitrousCount = 100f;
        Static = this;
        UpdateNitrousDisplay();
        helpController = FindObjectOfType<HelpController>();
    }

    void Start()
    {
    }
    void OnDisable()
    {

    }

    void destroyTimer(object obj, EventArgs args)
    {
        Destroy(gameObject);
    }

    bool nitrousWait = false;

    /// <summary>
    /// WaitForSeconds uses scaled time, so the 4-second lockout pauses while timeScale is 0.
    /// </summary>
    IEnumerator NITROUSDELAY()
    {
        yield return new WaitForSeconds(4);
        nitrousWait = false;
    }

    public void setNitrosOn()
    {
        // Any time scale other than 1 is reset to normal and the help overlay is hidden before the
        // boost starts.
        if(Time.timeScale != 1)
        {
            Time.timeScale = 1;
            helpController.Hide();
        }
        // A fill of 1 means NitrousCount has reached 100.
        if (nitroBG.fillAmount >= 1)
        {
            Debug.Log("Nitrpopus");
            firerain.SetActive(true);
            completeboost = true;
            Static.isNitrousOn = true;
            boost.boostefect();
        }
	}
    public void setNitrosOFF()
    {
    }

    public void UpdateNitrousDisplay()
    {
        // For example, a count of 45 gives a fill of 0.45.
        nitroBG.fillAmount = NitrousCount/100;
        // At 1 or below, boost shuts off and nitrousWait blocks draining for 4 seconds until
        // NITROUSDELAY clears it.
        if (NitrousCount <= 1)
        {
            SoundController.Static.stopbos();
            firerain.SetActive(false);
            boost.booststop();
            Static.isNitrousOn = false;
            playerBIKEControl.isDoubleSpeed = 1;
            completeboost = false;
            isNitrousOn = false;
            playerBIKEControl.isDoubleSpeed = 1;
            nitrousWait = true;
            // The coroutine is started by its name string, so that string must match the method
            // name.
            StartCoroutine("NITROUSDELAY");
        }
        // The count is padded to three digits, so 7 shows as "007".
        countDown.text = Mathf.RoundToInt(NitrousCount).ToString().PadLeft(3, '0');
    }

    public void Update()
    {
        // While completeboost is set, isNitrousOn on Static is set again every frame.
        if (completeboost)
        {
            Static.isNitrousOn = true;
        }
        
        // The animator runs only when the bar is at least 0.9 or at most 0.2 full, and freezes in
        // between.
        if (nitroBG.fillAmount < 0.9 && nitroBG.fillAmount > 0.2f)
        {
            anim.enabled = false;

        }
        else
        {
            anim.enabled = true;

        }

        if (nitrousWait == false && NitrousCount > 1 && isNitrousOn == true)
        {
            SoundController.Static.PlayBoost();
            playerBIKEControl.isDoubleSpeed = 2;
            // The drain is nitrousDecrementSpeed × 0.2 units per second. For example, a speed of
            // 50 removes 10 units a second, so a full bar lasts about 9.9 seconds before reaching
            // 1.
            NitrousCount = NitrousCount - nitrousDecrementSpeed * Time.deltaTime * 0.2f;
            // Clamping keeps the fill within 0 to 1.
            NitrousCount = Mathf.Clamp(NitrousCount, 0, 100);
            UpdateNitrousDisplay();
        }
    }

    
    void ChangeTextValue(float countNumber)
    {
        // Unlike UpdateNitrousDisplay, this writes the rounded count without padding.
        countDown.text = "" + Mathf.RoundToInt(countNumber);
    }

    void timerDone()
    {
        iTween.RotateTo(scaler, new Vector3(0, 0, 180), .3f);
        // Rotates scaler half a turn in 0.3 seconds and slides this object to x = -20 over 1
        // second.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-20, 0, 0), "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "delay", 0f));
    }
    public TextMesh countDown;
    public Material progress;
    public TextMesh tittleText;
}
