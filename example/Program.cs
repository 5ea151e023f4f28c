// The host's part, which Unity plays for the game: builds the Splash, MainMenu and Gameplay scenes
// in code, then routes clicks, triggers, keys, GUI draws and time from standard input to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // The loader has to be set before the first LoadLevel, because LoadLevel destroys every
        // top-level object and then calls levelLoader with the level's name to build the next
        // scene.
        Application.levelLoader = Scenes.Build;
        // Splash's scripts wake while Build runs, but their Start waits for the first frame, which
        // only a key or wait command steps.
        Application.LoadLevel("Splash");
        string line;
        // Reading stops at the end of input, or once a script has called Application.Quit, even if
        // more commands remain.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}

/// <summary>Runs one command of the example on the loaded scene.</summary>
public static class Host
{
    /// <summary>
    /// Each simulated frame stands for 0.02 real seconds. Time.Frame scales it by timeScale, so at
    /// a timeScale of 0.3 a frame advances game time by only 0.006 s.
    /// </summary>
    const float FrameSeconds = 0.02f;

    public static void Run(string line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps
        // between repeated spaces, so "  click  Logo  Show " gives exactly three words.
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                // The syntax is "click Object Method [argument]". With "click A M 3" the method
                // gets the int 3; with "click A M Logo" it gets the GameObject named Logo.
                case "click":
                    Send(words[1], words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "enter":
                case "exit":
                    // The second name is the other object, whose first Collider is passed. In the
                    // gameplay scene only playerBIKEControl has one. An object without a Collider
                    // passes null, and Call then logs that the method needs a value.
                    var collider = Scenes.Find(words[2]).GetComponent<Collider>();
                    Send(words[1], words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
                    break;
                case "event":
                    // Sends any named method with no argument to every script on the object.
                    Send(words[1], words[2], null);
                    break;
                case "invisible":
                    Send(words[1], "OnBecameInvisible", null);
                    break;
                case "key":
                    // The key is held for exactly one frame and released after it, so GetKey
                    // reports it only in that frame's timers and Updates. An unknown key name
                    // makes Enum.Parse throw ArgumentException, which is reported below.
                    Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Time.Frame(FrameSeconds);
                    Input.held.Clear();
                    break;
                case "gui":
                    // Prints every label and button that the active scripts draw. A Button call
                    // returns true only for the named button; with no name, nothing is clicked.
                    GUILayout.Draw(words.Length > 1 ? words[1] : null);
                    break;
                case "wait":
                    // Seconds are turned into whole frames by rounding. "wait 1" runs 50 frames
                    // and "wait 0.1" runs 5. The count is in real time, so with a timeScale below
                    // 1 the game advances less than the given seconds.
                    int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds);
                    // Stops between frames when a script quits, so no frame runs after
                    // Application.Quit.
                    for (int i = 0; i < frames && !Application.quitRequested; i++)
                        Time.Frame(FrameSeconds);
                    break;
                case "set":
                    // The value must be a whole number. Otherwise int.Parse throws
                    // FormatException, which is reported below and leaves the setting unchanged.
                    PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                case "get":
                    // A key that was never set prints 0, GetInt's default.
                    Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine(line + ": " + e.Message);
        }
    }

    /// <summary>A whole number, else the GameObject of that name.</summary>
    static object Argument(string word)
    {
        // "7" or "-3" becomes an int. Any other word must name an object in the scene, or Find
        // throws ArgumentException, which Run reports.
        return int.TryParse(word, out int number) ? number : Scenes.Find(word);
    }

    /// <summary>
    /// Find throws for a name that isn't in the scene. An object that is inactive, itself or
    /// through an ancestor, is reported as hidden rather than messaged, because SendMessage would
    /// drop the message silently.
    /// </summary>
    static void Send(string objectName, string method, object value)
    {
        var target = Scenes.Find(objectName);
        if (target.activeInHierarchy)
            target.SendMessage(method, value);
        else
            Console.WriteLine(objectName + " is hidden");
    }

    /// <summary>
    /// Formats with at most three decimals, no trailing zeros and a '.' in every culture: 0.3f
    /// gives "0.3", 1f gives "1" and 0.12345f gives "0.123".
    /// </summary>
    static string N(float value)
    {
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints one line per active object in creation order, naming only the components it has, then
    /// the global time and render settings.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        // The list still holds objects destroyed during the scene. They test false through
        // Object's bool conversion, so they are skipped.
        foreach (var go in Scenes.objects.Where(go => go && go.activeInHierarchy))
        {
            var line = go.name;
            var text = go.GetComponent<Text>();
            // A Text with no font prints "none", and a disabled one is flagged, because the
            // translation scripts switch fonts and visibility.
            if (text)
                line += " text=\"" + text.text + "\" font=" + (text.font ? text.font.name : "none") + (text.enabled ? "" : " disabled");
            var mesh = go.GetComponent<TextMesh>();
            if (mesh)
                line += " text=\"" + mesh.text + "\"";
            var guiText = go.GetComponent<GUIText>();
            if (guiText)
                line += " text=\"" + guiText.text + "\"";
            var toggle = go.GetComponent<Toggle>();
            if (toggle)
                line += " isOn=" + toggle.isOn + " interactable=" + toggle.interactable;
            var image = go.GetComponent<Image>();
            if (image)
                line += " fill=" + N(image.fillAmount) + " colour=(" + N(image.color.r) + ", " + N(image.color.g) + ", " + N(image.color.b) + ", " + N(image.color.a) + ")";
            // An object may carry several AudioSources; SoundController has one for music and one
            // for boost, so each is printed in its own brackets.
            foreach (var audio in go.GetComponents<AudioSource>())
                line += " [audio " + (audio.clip ? audio.clip.name : "none") + " volume=" + N(audio.volume) + " playing=" + audio.isPlaying + " enabled=" + audio.enabled + "]";
            var light = go.GetComponent<Light>();
            if (light)
                line += " intensity=" + N(light.intensity);
            var animator = go.GetComponent<Animator>();
            if (animator)
                line += " animator=" + animator.enabled;
            var orbit = go.GetComponent<MOUSEORBIT1>();
            // Skips the orbit camera until a script has given it a target.
            if (orbit && orbit.target)
                line += " target=" + orbit.target.gameObject.name;
            var p = go.transform.position;
            // Only a non-zero position is printed, which keeps lines short for objects that never
            // move.
            if (p.x != 0 || p.y != 0 || p.z != 0)
                line += " position=(" + N(p.x) + ", " + N(p.y) + ", " + N(p.z) + ")";
            Console.WriteLine(line);
        }
        Console.WriteLine("timeScale=" + N(Time.timeScale) + " fog=" + RenderSettings.fog + " fogDensity=" + N(RenderSettings.fogDensity)
            + " skybox=" + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
    }
}

/// <summary>
/// Builds each scene in code as the scene files would: every object a script's fields name, wired as
/// that script reads it, under an inactive root that is then activated.
/// </summary>
public static class Scenes
{
    /// <summary>The loaded scene's objects, in the order made; names are unique in a scene.</summary>
    public static readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// The scene's single top-level object. Make puts every object without a parent under it, so
    /// LoadLevel's destruction of top-level objects removes the whole scene.
    /// </summary>
    static GameObject root;

    /// <summary>
    /// Returns the first live object with that name; destroyed objects are passed over. When none
    /// matches it throws ArgumentException, which Host.Run prints.
    /// </summary>
    public static GameObject Find(string name)
    {
        var found = objects.Find(go => go && go.name == name);
        if (!found)
            throw new ArgumentException("no object " + name + " in " + Application.loadedLevelName);
        return found;
    }

    public static void Build(string level)
    {
        // The old scene's objects were already destroyed by LoadLevel before this call, so only
        // the references need dropping.
        objects.Clear();
        root = new GameObject(level);
        // While the root is inactive, AddComponent does not run Awake or OnEnable, so scripts stay
        // asleep until every field below has been wired.
        root.SetActive(false);
        if (level == "Splash")
            Add<SpalshScreen>("SpalshScreen").logo = Make("Logo");
        else if (level == "MainMenu")
            MainMenuScene();
        else if (level == "Gameplay")
            GameplayScene();
        // Activating the root runs Awake and then OnEnable on every script in the subtree, parents
        // before children and siblings in creation order. A name other than the three levels
        // leaves a scene holding only the root.
        root.SetActive(true);
    }

    /// <summary>
    /// Passing active false clears only the object's own flag. It and its children stay asleep
    /// after the root turns on, until something activates it, as with ModeSelection and
    /// LevelSelection.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent((parent ?? root).transform);
        go.SetActive(active);
        objects.Add(go);
        return go;
    }

    /// <summary>
    /// Makes a new object, under the root unless a parent is given, and returns its one new
    /// component.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>Items bought with TrainTotalCoins, each with its lock and price; those in a strip are toggles.</summary>
    static GameObject[] Lockables(string prefix, GameObject strip, params int[] prices)
    {
        // For prefix "Env" with prices 0, 200 and 500 this makes Env0 to Env2. Each has children
        // such as Env0Lock and Env0Price, and Env1's price is 200.
        var items = new GameObject[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            var item = Add<LockController>(prefix + i, strip);
            item.prefix = prefix;
            item.id = i;
            item.price = prices[i];
            item.lockImage = Make(prefix + i + "Lock", item.gameObject);
            item.priceText = Add<Text>(prefix + i + "Price", item.gameObject);
            // Only items placed in a strip get a Toggle, added after the LockController. Boats
            // pass no strip and sit under the root; their toggles are the separate BoatToggle
            // objects.
            if (strip)
                item.gameObject.AddComponent<Toggle>();
            items[i] = item.gameObject;
        }
        return items;
    }

    static Font[] Fonts()
    {
        // A fresh pair on each call, so the two scenes' translation controllers never share Font
        // objects. Index 0 is named English and index 1 Chinese.
        return new[] { new Font("English"), new Font("Chinese") };
    }

    static void Sound()
    {
        var sound = Add<SoundController>("SoundController");
        // Two AudioSources on one object. The music source has no clip until a Play method sets
        // it, while the boost clip is fixed here.
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.boostSource = sound.gameObject.AddComponent<AudioSource>();
        sound.boostSource.clip = new AudioClip("Boost");
        sound.mainMenuClip = new AudioClip("MainMenuMusic");
        sound.vehicleSelectionClip = new AudioClip("VehicleSelectionMusic");
        sound.environmentSelectionClip = new AudioClip("EnvironmentSelectionMusic");
    }

    static LoadingSpin Loading(GameObject rawData)
    {
        var loading = Add<LoadingSpin>("LoadingSpin");
        // LoadingBg sits directly under the root and starts active.
        loading.LoadingBg = Make("LoadingBg");
        loading.LoadingRawData = new[] { rawData };
        return loading;
    }

    static void MainMenuScene()
    {
        var blackOut = Make("BlackOut");
        var menuBg = Add<Image>("MenuBG");
        var vehicleBg = Make("Vehicle_Bg");

        var main = Add<MainMenu>("MainMenu");
        main.TotalCoins = Add<Text>("MenuCoins", main.gameObject);
        var trainCoins = Add<Text>("TrainCoins", main.gameObject);
        var buses = Add<BusSelection>("BusSelection");
        buses.TotalCoins = Add<Text>("BusCoins", buses.gameObject);
        buses.LockBus1 = Make("Bus1", buses.gameObject);
        Make("Bus1Lock", buses.LockBus1);
        buses.LockBus2 = Make("Bus2", buses.gameObject);
        Make("Bus2Lock", buses.LockBus2);
        var settings = Add<SettingController>("SettingController");

        var vehicles = Make("VehicleSelection");
        var vehicleCoins = Add<Text>("VehicleCoins", vehicles);
        var trainContent = Make("TrainContent", vehicles);
        // Three plain toggles for the boats, separate from the priced Boat items below.
        for (int i = 0; i < 3; i++)
            Add<Toggle>("BoatToggle" + i, trainContent);
        // Boat0 to Boat2, costing 0, 100 and 1000, with no Toggle.
        var cars = Lockables("Boat", null, 0, 100, 1000);

        var env = Make("EnvSelection");
        var envCoins = Add<Text>("EnvCoins", env);
        var panelBg = Add<Image>("PanelBG", env);
        var envContent = Make("EnvContent", env);
        Lockables("Env", envContent, 0, 200, 500);
        var options = Make("OptionContent", env);
        foreach (var option in new[] { "Sunny", "Fog", "Rain" })
            Add<Toggle>(option, options);
        var snow = Add<Toggle>("Snow", options);
        // The Snow option exists but cannot be switched on from the menu.
        snow.interactable = false;

        // Both selections start hidden. A level's objects only wake once one of the menu scripts
        // shows them.
        var modes = Make("ModeSelection", null, false);
        var levels = Make("LevelSelection", null, false);
        var levelCoins = Add<Text>("LevelCoins", levels);
        var levelContent = Make("LevelContants", levels);
        Lockables("Level", levelContent, 0, 150, 400);

        var purchase = Make("PurchaseDialogue");
        var purchaseText = Add<Text>("PurchaseText", purchase);
        var yesTrain = Make("YesTrainButton", purchase);
        var yesEnv = Make("YesEnvButton", purchase);
        var yesLevel = Make("YesLevelButton", purchase);
        var insufficient = Make("InsufficentDialogue");
        var okTrain = Make("OkTrainButton", insufficient);
        var okEnv = Make("OkEnvButton", insufficient);
        var okLevel = Make("OkLevelButton", insufficient);

        var help = Add<MainMenuHelp>("MainMenuHelp");
        help.trainSelectionHelp = Make("BoatHelp", help.gameObject);
        help.EnvirmentHelp = Make("EnvHelp", help.gameObject);

        var translation = Add<TranslationController>("TranslationController");
        translation.TextLabel = Add<Text>("LanguageLabel", translation.gameObject);
        translation.LogoEnglish = Make("LogoEnglish", translation.gameObject);
        translation.LogoChinese = Make("LogoChinese", translation.gameObject);
        translation.Fonts = Fonts();
        // Only these four texts have their fonts switched by the translation controller. Other
        // texts keep no font.
        translation.Texts = new[] { main.TotalCoins, trainCoins, buses.TotalCoins, purchaseText };
        translation.blackout = blackOut;

        Sound();
        var colors = Add<ColorManager>("ColorManager");
        colors.BGs = new[] { menuBg };
        colors.BGsTrans = new[] { panelBg };
        colors.cOne = new Color(0.2f, 0.6f, 1f, 1f);
        // The spinner's only raw-data object is the menu background's own object.
        var loading = Loading(menuBg.gameObject);
        var orbit = Add<MOUSEORBIT1>("MOUSEORBIT1");

        // The cross-references are set after every object exists and before the root is activated,
        // so each Awake already sees them.
        main.BusSelection = buses.gameObject;
        main.EnvSelection = env;
        main.blackOut = blackOut;
        main.Loading = loading.LoadingBg;
        main.SettingController = settings.gameObject;
        buses.BlackOut = blackOut;
        buses.EnvSelection = env;
        settings.blackOut = blackOut;

        var menu = Add<SelectionMenu>("SelectionMenu");
        menu.LevelSelection = levels;
        menu.LevelContants = levelContent;
        menu.ModeSelection = modes;
        menu.totalCoins = trainCoins;
        menu.totalCoinsVehicleSelection = vehicleCoins;
        menu.totalCoinsEnvSelection = envCoins;
        menu.PurchaseText = purchaseText;
        menu.LEVELCOINText = levelCoins;
        menu.CAM_TARGET = orbit;
        menu.cars = cars;
        menu.TrainContent = trainContent;
        menu.EnvContent = envContent;
        menu.OptionContent = options;
        menu.Vehicle_Bg = vehicleBg;
        menu.PurchaseDialogue = purchase;
        menu.InsufficentDialogue = insufficient;
        menu.yesTrainBtn = yesTrain;
        menu.yesEnvBtn = yesEnv;
        menu.yesLevelBtn = yesLevel;
        menu.oKTrainBtn = okTrain;
        menu.oKEnvBtn = okEnv;
        menu.okLevelBtn = okLevel;
        menu.LoadingScript = loading;
        menu.snowEffect = snow.gameObject;
        menu.gamePlayColor = colors;
        menu.BlackOut = blackOut;
        menu.MainMenu = main.gameObject;
        menu.VehicleSelection = vehicles;
        menu.EnvSelection = env;
    }

    static void GameplayScene()
    {
        var control = Add<GamePlayController>("GamePlayController");
        control.bikeCameraScript = Add<BikeCamera>("BikeCamera");
        var bike = Add<playerBIKEControl>("playerBIKEControl");
        // Tagged Player and given a Collider, so "enter TunnelIn playerBIKEControl" hands the
        // tunnel scripts the bike's collider.
        bike.gameObject.tag = "Player";
        bike.gameObject.AddComponent<Collider>();
        bike.speed = 20;
        // Made before any other child of the bike, so it is child 0, with Rain and Snow as its
        // children 0 and 1, as BikeCamera expects.
        var effects = Make("BikeEffects", bike.gameObject);
        Make("Rain", effects);
        Make("Snow", effects);
        // Headlights and both indicators start off; the bike's methods switch them.
        bike.headLights = Make("HeadLights", bike.gameObject, false);
        bike.leftIndicator = Make("LeftIndicator", bike.gameObject, false);
        bike.rightIndicator = Make("RightIndicator", bike.gameObject, false);
        control.bikeCameraScript.targetTrans = bike.transform;

        var weather = Add<EffectController>("EffectController");
        weather.gamePlayControll = control;
        weather.MainCameraRain = Make("MainCameraRain");
        weather.MainCameraSnow = Make("MainCameraSnow");
        weather.sunnyMat = new Material("Sunny");
        weather.fogyMat = new Material("Foggy");
        weather.rainyMat = new Material("Rainy");
        weather.snowyMat = new Material("Snowy");
        weather.boostmat = new Material("Boost");
        weather.light = Add<Light>("Light").gameObject;
        // Two tunnel triggers: TunnelIn with isEffectStop false and TunnelOut with true.
        foreach (bool isEffectStop in new[] { false, true })
        {
            var tunnel = Add<EffectStopStart>(isEffectStop ? "TunnelOut" : "TunnelIn");
            tunnel.effectControll = weather;
            tunnel.isEffectStop = isEffectStop;
        }

        var help = Add<HelpController>("HelpController");
        help.Help = new[] { Make("BoostHelp", help.gameObject), Make("LightsHelp", help.gameObject) };

        var nitro = Add<NitrousIndicator>("NitrousIndicator");
        nitro.anim = nitro.gameObject.AddComponent<Animator>();
        nitro.nitroBG = Add<Image>("NitroBar", nitro.gameObject);
        // The fire effect starts inactive.
        nitro.firerain = Make("Fire", nitro.gameObject, false);
        nitro.countDown = Add<TextMesh>("NitroCount", nitro.gameObject);
        nitro.boost = weather;
        nitro.nitrousDecrementSpeed = 10;

        var lights = Add<LightAndSirenManager>("LightAndSirenManager");
        var siren = lights.gameObject.AddComponent<AudioSource>();
        siren.clip = new AudioClip("Siren");
        // The siren's source is disabled, so it plays only after a script enables it.
        siren.enabled = false;
        lights.lightON = Make("LightOn", lights.gameObject);
        lights.lightOFF = Make("LightOff", lights.gameObject);

        var ui = Add<UIControl>("UIControl");
        ui.scoreText = Add<Text>("Score", ui.gameObject);
        // Starts inactive, and its handler is added while inactive. That handler only wakes when
        // UIControl.SetScore first shows the popup.
        ui.incScore = Make("IncrementScoreHandler", ui.gameObject, false);
        ui.incScore.AddComponent<IncrementScoreHandler>();
        Add<CloseCall>("CloseCall").score = 15;
        for (int i = 1; i <= 2; i++)
            Add<JustOneHeavyVechileOnScene>("HeavyVehicle" + i).transform.position = new Vector3(0, 0, 60 * i);
        // The Destroyer sits at z 30, between the bike's start and the first heavy vehicle.
        Add<Destroyer>("Destroyer").transform.position = new Vector3(0, 0, 30);

        var busSounds = Add<BusSoundController>("BusSoundController");
        busSounds.hitSourceClip = new AudioClip("Hit");
        busSounds.CrossSourceClip = new AudioClip("Cross");
        busSounds.policeSourceClip = new AudioClip("Police");
        busSounds.FireSourceClip = new AudioClip("Fire");
        var translation = Add<GPTranslationController>("GPTranslationController");
        translation.Fonts = Fonts();
        translation.Texts = new[] { ui.scoreText };
        Sound();
        // In gameplay the loading spinner's raw data is the UI object.
        Loading(ui.gameObject);
        var floatText = Add<floatTruncateTest>("floatTruncateTest");
        floatText.guiText = new[] { Add<GUIText>("FloatText0", floatText.gameObject), Add<GUIText>("FloatText1", floatText.gameObject) };
        Add<SampleInfo>("SampleInfo");
    }
}
