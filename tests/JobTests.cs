/*
 * Drives whole scenes through text commands and checks saved preferences, shown objects, labels
 * and render settings after each step. GameTest's constructor clears the static engine state and
 * every saved key before each test, so each test begins as a first launch. Load builds a level
 * through the assigned loader and runs one frame. Run passes command lines to Host one at a time
 * and captures what they print. Find, Shown and Label read the current scene by object name, and
 * the tests expect Find to throw ArgumentException for a name no longer in the scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, builds its scene with the example's scene code and drives it with
/// the example's commands.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one; every static value
    /// the scenes touch is reset here because a value left by an earlier test would carry over, for
    /// example the time scale of 0 that the loading test sets.
    /// </summary>
    protected GameTest()
    {
        // Clearing every saved key makes each test a first launch, which the menu-help tests
        // depend on; tests then set only the keys they need before calling Load.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.quitRequested = false;
        // LoadLevel goes through this loader, so each level is built from the example's scene
        // code.
        Application.levelLoader = Scenes.Build;
        JustOneHeavyVechileOnScene.isHeavyVechileOnScene = false;
        // The nitro tests expect 2 here during a boost and 1 after it runs out, so each test
        // starts from 1.
        playerBIKEControl.isDoubleSpeed = 1;
    }

    /// <summary>Loads the level and runs its first frame.</summary>
    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        // One 0.02 s frame runs so tests see the level after its first update, not just as built;
        // timing tests count this frame, so the splash test's 1.9 s wait ends at 1.92 s.
        Run("wait 0.02");
    }

    /// <summary>Runs the example's commands and returns what they printed.</summary>
    protected static string Run(params string[] lines)
    {
        // Console output is redirected while the commands run so tests can look for printed lines
        // such as OpenURL or the ads message.
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try
        {
            // Commands run in order as one batch, so a click followed by a wait lets the click's
            // effects play out before the next assertion.
            foreach (var line in lines)
                Host.Run(line);
        }
        finally
        {
            // Restored in finally so a command that throws still leaves the real console in place
            // for later tests.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static GameObject Find(string name)
    {
        return Scenes.Find(name);
    }

    protected static bool Shown(string name)
    {
        // activeInHierarchy is false when the object or any parent is inactive, so a child of a
        // hidden panel counts as not shown.
        return Find(name).activeInHierarchy;
    }

    protected static Text Label(string name)
    {
        return Find(name).GetComponent<Text>();
    }
}

public class JobTests : GameTest
{
    [Fact]
    public void SplashLoadsTheMenuAfterTwoSecondsOrOnATapAndEscapeQuits()
    {
        Load("Splash");
        // The first frame plus 1.9 s is 1.92 s, still on the splash; 0.1 s more passes the
        // two-second mark and the menu loads.
        Run("wait 1.9");
        Assert.Equal("Splash", Application.loadedLevelName);
        Run("wait 0.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Load("Splash");
        // A tap or Escape acts at once, with no wait.
        Run("key Mouse0");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Load("Splash");
        Run("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MainMenuShowsBusCoinsAndOpensBusSelectionSettingsAndMoreApps()
    {
        PlayerPrefs.SetInt("BusTotalCoins", 750);
        Load("MainMenu");
        Assert.Equal("750", Label("MenuCoins").text);
        Assert.False(Shown("BusSelection"));

        Run("click MainMenu PlayClick");
        Assert.True(Shown("BusSelection"));
        Run("click MainMenu SettingClick");
        Assert.True(Shown("SettingController"));
        Run("click SettingController Close");
        Assert.False(Shown("SettingController"));
        // The more-apps button is checked only by the OpenURL line it prints.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Run("click MainMenu MoreAppsClick"));
    }

    [Fact]
    public void BusSelectionBuysSavesAndPicksABus()
    {
        PlayerPrefs.SetInt("BusTotalCoins", 350);
        Load("MainMenu");
        // One more frame runs after the panel opens, before the lock icons are read.
        Run("click MainMenu PlayClick", "wait 0.02");
        Assert.True(Shown("Bus1Lock"));
        Assert.True(Shown("Bus2Lock"));

        // The price comes from the click's argument: 350 coins less 300 leaves 50, which is both
        // saved and shown on the panel's label.
        Run("click BusSelection PurchaseBus1 300", "click BusSelection SelectBusNum 1");
        Assert.False(Shown("Bus1Lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("LockBus1"));
        Assert.Equal(50, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal("50", Label("BusCoins").text);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));

        // Picking an owned bus moves on to the environment panel.
        Run("click BusSelection SelectBus Bus1");
        Assert.True(Shown("EnvSelection"));
        Assert.False(Shown("BusSelection"));

        Run("click MainMenu PlayClick", "click BusSelection Close");
        Assert.False(Shown("BusSelection"));
    }

    [Fact]
    public void LanguageButtonSwitchesFontsAndLogosAndGameplayTakesTheSavedFont()
    {
        Load("MainMenu");
        Assert.Equal("English", Label("MenuCoins").font.name);
        Assert.True(Shown("LogoEnglish"));

        // One click switches to the Chinese font and logo and saves 1; the next load of Gameplay
        // picks the font up from that saved value.
        Run("click TranslationController TranslationClick");
        Assert.Equal("Chinese", Label("MenuCoins").font.name);
        Assert.True(Shown("LogoChinese"));
        Assert.False(Shown("LogoEnglish"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsEnglishLanguage"));

        Load("Gameplay");
        Assert.Equal("Chinese", Label("Score").font.name);
    }

    [Fact]
    public void MenuHelpShowsOnFirstLaunchOnly()
    {
        Load("MainMenu");
        Assert.True(Shown("BoatHelp"));
        // Hiding the first help opens the second and saves FirstTimeLaunch as 1, which keeps the
        // help hidden when the menu loads again.
        Run("click MainMenuHelp hideTrainSelectionHelp");
        Assert.False(Shown("BoatHelp"));
        Assert.True(Shown("EnvHelp"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeLaunch"));
        Run("click MainMenuHelp hideEnirmentHelp");
        Assert.False(Shown("EnvHelp"));

        Load("MainMenu");
        Assert.False(Shown("BoatHelp"));
    }

    [Fact]
    public void LoadingShowsItsScreenAndLoadsEvenFromAPausedGame()
    {
        Load("MainMenu");
        Run("click LoadingSpin GamePlayLoading");
        Assert.True(Shown("LoadingBg"));
        Run("wait 1");
        Assert.Equal("Gameplay", Application.loadedLevelName);

        // With the time scale at 0, the 0.3 s wait must still end in the loaded menu, so the
        // loading delay cannot depend on scaled time.
        Time.timeScale = 0;
        Run("click LoadingSpin MainMenuLoading", "wait 0.3");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void BoatSelectionBrowsesAndBuysTheCurrentBoat()
    {
        PlayerPrefs.SetInt("TrainTotalCoins", 150);
        Load("MainMenu");
        Assert.Equal(new Color(0.2f, 0.6f, 1f, 1f), Find("MenuBG").GetComponent<Image>().color);
        Run("click SelectionMenu NextClickVSelect");
        Assert.True(Shown("VehicleSelection"));
        // The orbit camera's target follows the boat on show.
        Assert.Equal("Boat0", Find("MOUSEORBIT1").GetComponent<MOUSEORBIT1>().target.gameObject.name);

        // Moving to boat 1 hides boat 0 and shows boat 1's lock.
        Run("click SelectionMenu NextVehicle");
        Assert.False(Shown("Boat0"));
        Assert.True(Shown("Boat1Lock"));
        Assert.Equal("Boat1", Find("MOUSEORBIT1").GetComponent<MOUSEORBIT1>().target.gameObject.name);
        // Back at the menu and in again: boat 0 is shown and asks for nothing.
        Run("click SelectionMenu BackClickVTM", "click SelectionMenu NextClickVSelect");
        Assert.False(Shown("PurchaseDialogue"));
        Run("click SelectionMenu NextVehicle");

        // With the locked boat 1 on show, going on to environments asks to buy it instead of
        // moving on.
        Run("click SelectionMenu NextClickESelect");
        Assert.True(Shown("PurchaseDialogue"));
        Assert.Equal("Do You Want to Purchase Boat for 100 Coins ??", Label("PurchaseText").text);
        // 150 coins less the 100 price leaves 50; the boat is saved as owned and selected, and its
        // lock is turned off.
        Run("click SelectionMenu YESTrain");
        Assert.Equal(50, PlayerPrefs.GetInt("TrainTotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Boat1"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedTrainNum"));
        Assert.Equal("50", Label("EnvCoins").text);
        // activeSelf reads the lock's own flag, whatever the state of its parents.
        Assert.False(Find("Boat1Lock").activeSelf);

        // Going back to boat 0 and choosing it saves selection 0.
        Run("click SelectionMenu previousVehicle", "click SelectionMenu TrainSelect 0");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedTrainNum"));
    }

    [Fact]
    public void EnvironmentSelectionBuysSelectsAndEnablesSnow()
    {
        PlayerPrefs.SetInt("TrainTotalCoins", 600);
        Load("MainMenu");
        Run("click SelectionMenu NextClickVSelect", "click SelectionMenu NextClickESelect", "click SelectionMenu EnvoirmentSelect 2");
        Assert.True(Shown("YesEnvButton"));
        // 600 coins less the 500 this environment costs leaves 100.
        Run("click SelectionMenu YESEnv");
        Assert.Equal(100, PlayerPrefs.GetInt("TrainTotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Env2"));
        Assert.False(Shown("Env2Lock"));
        // The snow toggle is still not interactable right after the purchase; once environment 2
        // is selected and the menu reloads, it is.
        Assert.False(Find("Snow").GetComponent<Toggle>().interactable);

        Run("click SelectionMenu EnvoirmentSelect 2");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedEnvNum"));
        Load("MainMenu");
        Assert.True(Find("Snow").GetComponent<Toggle>().interactable);
    }

    [Fact]
    public void WeatherOptionIsSavedAndShownOnTheToggles()
    {
        Load("MainMenu");
        // Option 2 is saved and, on the next load, shown as the Rain toggle being on and Sunny
        // off.
        Run("click SelectionMenu OptionSelect 2");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedOptionNum"));

        Load("MainMenu");
        Assert.True(Find("Rain").GetComponent<Toggle>().isOn);
        Assert.False(Find("Sunny").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void ModeLevelAndPlayLoadGameplay()
    {
        PlayerPrefs.SetInt("TrainTotalCoins", 200);
        Load("MainMenu");
        // Mode 1 leads to level selection; the rule tests check that mode 0 skips it.
        Run("click SelectionMenu ModeSelect 1", "click SelectionMenu ClickNextLevelSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.True(Shown("LevelSelection"));

        // 200 coins less 150 for level 1 leaves 50; a second LevelSelect on the now-owned level
        // saves it as selected.
        Run("click SelectionMenu LevelSelect 1", "click SelectionMenu YESLevel");
        Assert.Equal(50, PlayerPrefs.GetInt("TrainTotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Run("click SelectionMenu LevelSelect 1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));

        // Play prints the ads manager line, and Gameplay loads one second later.
        Assert.Contains("AdsManager: no ad is shown", Run("click SelectionMenu Play"));
        Run("wait 1");
        Assert.Equal("Gameplay", Application.loadedLevelName);
    }

    [Fact]
    public void MenuNavigationMovesBetweenPanelsAndNoCancelsAPurchase()
    {
        PlayerPrefs.SetInt("TrainTotalCoins", 1000);
        Load("MainMenu");
        Run("click SelectionMenu NextClickVSelect");
        Assert.True(Shown("VehicleSelection"));
        Assert.False(Shown("MainMenu"));
        // The selection panels change the clip on the SoundController's audio source.
        Assert.Equal("VehicleSelectionMusic", Find("SoundController").GetComponent<AudioSource>().clip.name);
        Run("click SelectionMenu NextClickESelect");
        Assert.True(Shown("EnvSelection"));
        Run("click SelectionMenu BackClickETV");
        Assert.True(Shown("VehicleSelection"));
        Assert.False(Shown("EnvSelection"));
        Run("click SelectionMenu BackClickVTM");
        Assert.True(Shown("MainMenu"));
        Run("click SelectionMenu NextModeSelect");
        Assert.True(Shown("ModeSelection"));
        Run("click SelectionMenu BackTOEnviron");
        Assert.True(Shown("EnvSelection"));
        Assert.False(Shown("ModeSelection"));
        Run("click SelectionMenu BackClickMTM");
        Assert.True(Shown("MainMenu"));

        // NO closes the purchase dialogue and leaves level 2 unbought, even with 1000 coins.
        Run("click SelectionMenu LevelSelect 2", "click SelectionMenu NO");
        Assert.False(Shown("PurchaseDialogue"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.Contains("OpenURL https://play.google.com/store/search", Run("click SelectionMenu MoreAppsClicked"));
    }

    [Fact]
    public void GameplayWeatherFollowsTheOptionTunnelsAndBoost()
    {
        // Skies are indexed by SelectedOptionNum 0 to 3; fog goes with option 1, the rain camera
        // and particles with 2, snow with 3, and every other option must leave them off.
        string[] skies = { "Sunny", "Foggy", "Rainy", "Snowy" };
        for (int option = 0; option < 4; option++)
        {
            PlayerPrefs.SetInt("SelectedOptionNum", option);
            Load("Gameplay");
            Assert.Equal(skies[option], RenderSettings.skybox.name);
            Assert.Equal(option == 1, RenderSettings.fog);
            Assert.Equal(option == 2, Shown("MainCameraRain") && Shown("Rain"));
            Assert.Equal(option == 3, Shown("MainCameraSnow") && Shown("Snow"));
        }

        // The loop leaves option 3 loaded, so the tunnel checks are about snow: entering hides it
        // and leaving brings it back.
        Run("enter TunnelIn playerBIKEControl");
        Assert.False(Shown("MainCameraSnow") || Shown("Snow"));
        Run("enter TunnelOut playerBIKEControl");
        Assert.True(Shown("MainCameraSnow") && Shown("Snow"));
        Run("click EffectController boostefect");
        Assert.Equal("Boost", RenderSettings.skybox.name);
        // Stopping the boost puts back the sky of the saved option, not a fixed one.
        Run("click EffectController booststop");
        Assert.Equal("Snowy", RenderSettings.skybox.name);

        PlayerPrefs.SetInt("SelectedOptionNum", 2);
        // FirstTimeTruck is set so the gameplay help, which slows time to 0.3, counts as already
        // seen while the test waits for lightning.
        PlayerPrefs.SetInt("FirstTimeTruck", 1);
        Load("Gameplay");
        var light = Find("Light").GetComponent<Light>();
        bool flashed = false;
        // Up to 260 frames of 0.02 s, 5.2 s in all, are checked for a flash at intensity 3; the
        // loop stops at the first one.
        for (int frame = 0; frame < 260 && !flashed; frame++)
        {
            Run("wait 0.02");
            flashed = light.intensity == 3;
        }
        Assert.True(flashed);

        // Rain set up again after 2 s restarts the flashes at 7 s instead of adding some at 10 s.
        Load("Gameplay");
        // TunnelOut at 2 s sets the rain up again; at 10.1 s the light must be back at intensity
        // 1.
        Run("wait 2", "enter TunnelOut playerBIKEControl", "wait 8.1");
        Assert.Equal(1, Find("Light").GetComponent<Light>().intensity);
    }

    [Fact]
    public void NitroBoostsFromAFullBarAndRestoresSpeedDuringTheHelp()
    {
        Load("Gameplay");
        Assert.Equal(1, Find("NitroBar").GetComponent<Image>().fillAmount);
        Assert.Equal("100", Find("NitroCount").GetComponent<TextMesh>().text);

        // After 4 s the help appears and slows time to 0.3.
        Run("wait 4");
        Assert.Equal(0.3f, Time.timeScale);
        // Starting nitro from the full bar closes the help and restores a time scale of 1; after
        // one second the count has gone from 100 to 098, always shown with three digits.
        Run("click NitrousIndicator setNitrosOn", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("BoostHelp"));
        Assert.True(Shown("Fire"));
        Assert.Equal("Boost", RenderSettings.skybox.name);
        Assert.Equal(2, playerBIKEControl.isDoubleSpeed);
        // The second audio source on SoundController is the one expected to play during a boost.
        Assert.True(Find("SoundController").GetComponents<AudioSource>()[1].isPlaying);
        Assert.Equal("098", Find("NitroCount").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void GameplayHelpShowsAtSlowSpeedThenHidesThreeGameSecondsLater()
    {
        Load("Gameplay");
        // The help is not up at 3.92 s, counting the first frame, and is up at 4.02 s.
        Run("wait 3.9");
        Assert.False(Shown("BoostHelp"));
        Run("wait 0.1");
        Assert.True(Shown("BoostHelp") && Shown("LightsHelp"));
        Assert.Equal(0.3f, Time.timeScale);
        // FirstTimeTruck is saved as soon as the help shows.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeTruck"));

        // Three game seconds at a time scale of 0.3 take 10 real seconds, so 9.9 s later the help
        // is still up and 0.1 s more hides it.
        Run("wait 9.9");
        Assert.True(Shown("BoostHelp"));
        Run("wait 0.1");
        Assert.False(Shown("BoostHelp") || Shown("LightsHelp"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LightsSirenAndIndicatorsSwitchOnTheBike()
    {
        Load("Gameplay");
        var siren = Find("LightAndSirenManager").GetComponent<AudioSource>();
        // Lights on turns on the headlights, the on icon and the siren source; sirenOnOff toggles
        // the headlights and the siren together.
        Run("click LightAndSirenManager lightsOn");
        Assert.True(Shown("HeadLights") && Shown("LightOn") && siren.enabled);
        Assert.False(Shown("LightOff"));
        Run("click LightAndSirenManager lightsOff");
        Assert.False(Shown("HeadLights") || Shown("LightOn") || siren.enabled);

        Run("click LightAndSirenManager sirenOnOff");
        Assert.True(Shown("HeadLights") && siren.enabled);
        Run("click LightAndSirenManager sirenOnOff");
        Assert.False(Shown("HeadLights") || siren.enabled);

        Run("click LightAndSirenManager startLeftIndicator");
        Assert.True(Shown("LeftIndicator"));
        // Starting one indicator turns the other off.
        Run("click LightAndSirenManager startRightIndicator");
        Assert.True(Shown("RightIndicator"));
        Assert.False(Shown("LeftIndicator"));
    }

    [Fact]
    public void CloseCallAddsFifteenWithItsPopup()
    {
        Load("Gameplay");
        // Leaving the trigger after a second inside adds 15 and shows the popup; the HideIncScore
        // animation event hides it.
        Run("enter CloseCall playerBIKEControl", "wait 1", "exit CloseCall playerBIKEControl");
        Assert.Equal("15", Label("Score").text);
        Assert.True(Shown("IncrementScoreHandler"));
        Run("event IncrementScoreHandler HideIncScore");
        Assert.False(Shown("IncrementScoreHandler"));
    }

    [Fact]
    public void TrafficKeepsOneHeavyVehicleAndDestroysUnseenCars()
    {
        Load("Gameplay");
        // Only one heavy vehicle is spawned, named HeavyVehicle1, and the static flag records it.
        Assert.True(Find("HeavyVehicle1"));
        Assert.Throws<ArgumentException>(() => Find("HeavyVehicle2"));
        Assert.True(JustOneHeavyVechileOnScene.isHeavyVechileOnScene);

        // After the invisible command the Destroyer object is gone from the scene.
        Run("invisible Destroyer");
        Assert.Throws<ArgumentException>(() => Find("Destroyer"));

        // Reloading gives the new scene its heavy vehicle again.
        Load("Gameplay");
        Assert.True(Find("HeavyVehicle1"));
    }

    [Fact]
    public void BusSoundsHaveFourSourcesWithTheHitOneTurnedDown()
    {
        Load("Gameplay");
        var sources = Find("BusSoundController").GetComponents<AudioSource>();
        // The clips must come in the order Hit, Cross, Police, Fire, with only Hit turned down to
        // 0.4.
        Assert.Equal(new[] { "Hit", "Cross", "Police", "Fire" }, Array.ConvertAll(sources, s => s.clip.name));
        Assert.Equal(new[] { 0.4f, 1f, 1f, 1f }, Array.ConvertAll(sources, s => s.volume));
    }

    [Fact]
    public void FloatTextAndTheInfoPanelsLink()
    {
        Load("Gameplay");
        // The float text is compared as an exact string.
        Assert.Equal("0.3322244", Find("FloatText1").GetComponent<GUIText>().text);
        // gui with no argument prints no OpenURL; with a link argument it prints OpenURL for that
        // link.
        Assert.DoesNotContain("OpenURL", Run("gui"));
        Assert.Contains("OpenURL http://itween.pixelplacement.com", Run("gui http://itween.pixelplacement.com"));
    }
}
