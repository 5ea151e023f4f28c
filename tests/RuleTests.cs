/*
 * Checks the edge rules of the same game through the GameTest helpers: a purchase must cover the
 * whole price, index-0 items start owned, and locked or unaffordable items do not move the menus
 * on. Further tests check that mode 0 bypasses level selection, that nitro drains and will not
 * restart from a bar that is not full, and that the gameplay help appears once. The rest fix the
 * close-call distance, when the heavy-vehicle slot frees, how the language cycle wraps and what an
 * out-of-range weather option does. Each test sets the saved keys it needs before Load, since the
 * base constructor clears them all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void PurchasesNeedTheWholePriceFreeItemsAreOwnedAndLockedBusesCannotBePicked()
    {
        PlayerPrefs.SetInt("BusTotalCoins", 300);
        PlayerPrefs.SetInt("TrainTotalCoins", 99);
        Load("MainMenu");
        // 300 bus coins against a price of 301 buy nothing, and SelectBus on the still-locked bus
        // keeps the bus panel open.
        Run("click MainMenu PlayClick", "wait 0.02", "click BusSelection PurchaseBus1 301", "click BusSelection SelectBus Bus1");
        Assert.Equal(300, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("LockBus1"));
        Assert.True(Shown("Bus1Lock"));
        Assert.True(Shown("BusSelection"));
        Assert.False(Shown("EnvSelection"));
        // A price equal to the whole total is accepted and leaves 0.
        Run("click BusSelection PurchaseBus1 300");
        Assert.Equal(0, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("LockBus1"));

        // 99 coins buy no boat (100), environment (200) or level (150).
        Run("click SelectionMenu NextClickVSelect", "click SelectionMenu NextVehicle", "click SelectionMenu NextClickESelect");
        // With 99 coins each paid item shows its OK button instead of the purchase dialogue, and
        // OK closes without the insufficient-funds dialogue.
        Assert.True(Shown("OkTrainButton"));
        Assert.False(Shown("PurchaseDialogue"));
        Run("click SelectionMenu OKTrain", "click SelectionMenu EnvoirmentSelect 1");
        Assert.True(Shown("OkEnvButton"));
        Run("click SelectionMenu OKEnv", "click SelectionMenu NextModeSelect", "click SelectionMenu ModeSelect 1",
            "click SelectionMenu ClickNextLevelSelect", "click SelectionMenu LevelSelect 1");
        Assert.True(Shown("OkLevelButton"));
        Run("click SelectionMenu OKLevel");
        Assert.False(Shown("InsufficentDialogue"));
        Assert.Equal(99, PlayerPrefs.GetInt("TrainTotalCoins"));
        // On a fresh start the index-0 boat, environment and level are saved as owned, and index 1
        // is not.
        foreach (var item in new[] { "Boat", "Env", "Level" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(item + 0));
            Assert.Equal(0, PlayerPrefs.GetInt(item + 1));
        }
        Assert.False(Shown("Level0Lock"));
        Assert.Equal("", Label("Level0Price").text);

        PlayerPrefs.SetInt("TrainTotalCoins", 150);
        Load("MainMenu");
        // 150 coins buy level 1 exactly, leaving 0.
        Run("click SelectionMenu NextModeSelect", "click SelectionMenu ClickNextLevelSelect", "click SelectionMenu LevelSelect 1", "click SelectionMenu YESLevel");
        Assert.Equal(0, PlayerPrefs.GetInt("TrainTotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void BuyingAnEnvironmentOtherThanSnowResetsTheWeatherWhileSnowIsLocked()
    {
        PlayerPrefs.SetInt("TrainTotalCoins", 700);
        PlayerPrefs.SetInt("SelectedOptionNum", 3);
        Load("MainMenu");
        Run("click SelectionMenu NextClickVSelect", "click SelectionMenu NextClickESelect",
            "click SelectionMenu EnvoirmentSelect 2", "click SelectionMenu YESEnv");
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedOptionNum"));

        // Buying environment 2 for 500 keeps the saved snow option 3; buying environment 1 with
        // the 200 left resets the option to 0 and moves the toggles to Sunny.
        Run("click SelectionMenu EnvoirmentSelect 1", "click SelectionMenu YESEnv");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedOptionNum"));
        Assert.True(Find("Sunny").GetComponent<Toggle>().isOn);
        Assert.False(Find("Snow").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void ModeZeroSkipsLevelSelectionAndPlays()
    {
        Load("MainMenu");
        // Mode 0 goes straight to the loading screen, and Gameplay loads a second later.
        Run("click SelectionMenu ModeSelect 0", "click SelectionMenu ClickNextLevelSelect");
        Assert.False(Shown("LevelSelection"));
        Assert.True(Shown("LoadingBg"));
        Run("wait 1");
        Assert.Equal("Gameplay", Application.loadedLevelName);
    }

    [Fact]
    public void NitroStopsEverythingAtEmptyAndWillNotStartFromABarThatIsNotFull()
    {
        // The help is marked as seen so time runs at full speed through the 50 s boost.
        PlayerPrefs.SetInt("FirstTimeTruck", 1);
        Load("Gameplay");
        Run("click NitrousIndicator setNitrosOn", "wait 50");
        // After 50 s the count is at most 1 and every boost effect is off: no fire, the sunny sky
        // back, speed multiplier 1 and the boost sound stopped.
        Assert.True(NitrousIndicator.NitrousCount <= 1);
        Assert.False(Shown("Fire"));
        Assert.Equal("Sunny", RenderSettings.skybox.name);
        Assert.Equal(1, playerBIKEControl.isDoubleSpeed);
        Assert.False(Find("SoundController").GetComponents<AudioSource>()[1].isPlaying);

        float left = NitrousIndicator.NitrousCount;
        // Four seconds later setNitrosOn does nothing because the bar is not full, and the count
        // stays where it was.
        Run("wait 4", "click NitrousIndicator setNitrosOn", "wait 1");
        Assert.False(Shown("Fire"));
        Assert.Equal("Sunny", RenderSettings.skybox.name);
        Assert.Equal(left, NitrousIndicator.NitrousCount);
    }

    [Fact]
    public void GameplayHelpShowsOnceOnly()
    {
        Load("Gameplay");
        Run("wait 4");
        Assert.True(Shown("BoostHelp"));

        // Reloading while the help is up must not show it again, since FirstTimeTruck was saved
        // the first time, and the time scale ends at 1.
        Run("click LoadingSpin GamePlayLoading", "wait 1", "wait 4.1");
        Assert.False(Shown("BoostHelp"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CloseCallNeedsMoreThanTenUnits()
    {
        Load("Gameplay");
        var bike = Find("playerBIKEControl").transform;
        // The bike moves exactly 10 units between entering and leaving, which scores nothing: the
        // score label is never set and no popup shows.
        bike.position = new Vector3(0, 0, 100);
        Run("enter CloseCall playerBIKEControl");
        bike.position = new Vector3(0, 0, 110);
        Run("exit CloseCall playerBIKEControl");
        Assert.Null(Label("Score").text);
        Assert.False(Shown("IncrementScoreHandler"));
    }

    [Fact]
    public void AHeavyVehicleFreesItsSlotOnlyOnceBehindTheBike()
    {
        PlayerPrefs.SetInt("FirstTimeTruck", 1);
        Load("Gameplay");
        // The first invisible, right after load, neither frees the slot nor removes the vehicle.
        Run("invisible HeavyVehicle1", "wait 1.1");
        Assert.True(Find("HeavyVehicle1"));
        Assert.True(JustOneHeavyVechileOnScene.isHeavyVechileOnScene);

        // The second, about 3.1 s in, clears the flag; the vehicle is gone within one more second.
        Run("wait 2", "invisible HeavyVehicle1");
        Assert.False(JustOneHeavyVechileOnScene.isHeavyVechileOnScene);
        Assert.True(Find("HeavyVehicle1"));
        Run("wait 1");
        Assert.Throws<ArgumentException>(() => Find("HeavyVehicle1"));
    }

    [Fact]
    public void LanguageCycleWrapsRoundToEnglish()
    {
        Load("MainMenu");
        // Two clicks wrap from Chinese back to English and save 0; the language label then reads
        // Chinese.
        Run("click TranslationController TranslationClick", "click TranslationController TranslationClick");
        Assert.Equal(0, PlayerPrefs.GetInt("IsEnglishLanguage"));
        Assert.Equal("English", Label("MenuCoins").font.name);
        Assert.Equal("Chinese", Label("LanguageLabel").text);
        Assert.True(Shown("LogoEnglish"));
        Assert.False(Shown("LogoChinese"));
    }

    [Fact]
    public void WeatherOptionOutsideZeroToThreeKeepsTheResetState()
    {
        PlayerPrefs.SetInt("SelectedOptionNum", 1);
        Load("Gameplay");
        // The saved option changes after load, so booststop reads 4: fog and every weather object
        // are turned off, but the sky stays Foggy from option 1.
        PlayerPrefs.SetInt("SelectedOptionNum", 4);
        Run("click EffectController booststop");
        Assert.False(RenderSettings.fog);
        Assert.Equal("Foggy", RenderSettings.skybox.name);
        Assert.False(Shown("MainCameraRain") || Shown("MainCameraSnow") || Shown("Rain") || Shown("Snow"));
    }
}
