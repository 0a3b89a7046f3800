// The scenes of each build, made from the real classes with the objects and field values that the
// scripts look up or use.
using System;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Gives each scene of the named build as its name and an action that creates its objects, in
    /// the order Program hands them to Host.Start; nothing is created here. Any other name throws
    /// ArgumentException, so a bad first argument stops the program before the host starts.
    /// </summary>
    public static (string name, Action build)[] Build(string name)
    {
        switch (name)
        {
            case "parking": return new (string, Action)[] { ("MainMenu", MainMenu), ("LoadingScene", LoadingScene), ("GamePlay", GamePlay) };
            case "translator": return new (string, Action)[] { ("Intro", Intro), ("Translator", Translator) };
            // The pay build is a single scene whose only object is named Pay and holds the Pay
            // component.
            case "pay": return new (string, Action)[] { ("Pay", () => new GameObject("Pay").AddComponent<Pay>()) };
            default: throw new ArgumentException("no build " + name + ": parking, translator or pay");
        }
    }

    /// <summary>
    /// Creates an object named name, passing parent on to the new GameObject, with a Text whose
    /// text starts as given (empty by default).
    /// </summary>
    static Text Label(string name, GameObject parent = null, string text = "")
    {
        var label = new GameObject(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Makes count objects numbered from 1, each given parent and false; Inactive("Star", button,
    /// 3) gives Star1, Star2 and Star3.
    /// </summary>
    static GameObject[] Inactive(string name, GameObject parent, int count) =>
        Enumerable.Range(1, count).Select(i => new GameObject(name + i, parent, false)).ToArray();

    /// <summary>
    /// Each call adds a new AudioSource with a fresh clip of that name, so one holder can carry
    /// several sources, as the Levels holder does.
    /// </summary>
    static AudioSource Sound(GameObject holder, string clip)
    {
        var source = holder.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static void MainMenu()
    {
        var holder = new GameObject("MainMenu");
        var menu = holder.AddComponent<MainMenu>();
        holder.AddComponent<AudioSource>();
        menu.BtnClick = new AudioClip { name = "click" };
        menu.TruckNum = 1;
        menu.MenuDialog = new GameObject("MenuDialog");
        menu.Settings = new GameObject("Settings", menu.MenuDialog).AddComponent<Button>();
        menu.MoreGames = new GameObject("MoreGames", menu.MenuDialog).AddComponent<Button>();
        menu.playBtnPointer = new GameObject("playBtnPointer", menu.MenuDialog, false);
        menu.moreGamesPointer = new GameObject("moreGamesPointer", menu.MenuDialog);
        menu.LevelDialog = new GameObject("LevelDialog", null, false);
        // Ten buttons, BtnLevel0 to BtnLevel9, each with a stars component whose levelNo is its
        // index and three Star children; BtnLevels[i] gets the button's Lock child, not the
        // button.
        menu.BtnLevels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var button = new GameObject("BtnLevel" + i, menu.LevelDialog);
            var levelStars = button.AddComponent<stars>();
            levelStars.levelNo = i;
            levelStars.Stars = Inactive("Star", button, 3);
            menu.BtnLevels[i] = new GameObject("Lock", button);
        }
        menu.SettingsDialog = new GameObject("SettingsDialog", null, false);
        menu.RefillDialog = new GameObject("RefillDialog", null, false);
        menu.CarSelection = new GameObject("CarSelection");
        menu.BtnLock = new GameObject("BtnLock", menu.CarSelection);
        menu.BtnSelect = new GameObject("BtnSelect", menu.CarSelection);
        menu.BtnBuy = new GameObject("BtnBuy", menu.CarSelection);
        new GameObject("Truck", menu.CarSelection).AddComponent<RotationScript>();
        menu.BtnSoundOn = new GameObject("BtnSoundOn");
        menu.BtnSoundOff = new GameObject("BtnSoundOff");

        // SoundManager keeps only its first instance, so when this scene is built again the new
        // SoundManager object is destroyed and the first one stays.
        var sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        var ads = new GameObject("AdManager").AddComponent<AdManager>();
        ads.BannerID = "test-banner";
        ads.InterstialID = "test-interstitial";
        ads.UnityAdID = "test-game";
        ads.LB_ID = "test-leaderboard";
        new GameObject("FuelManager").AddComponent<FuelScript>().maxFuel = 10;
        // No field keeps the fuel text or the fuel bar; they exist only under the names FuelText
        // and Fuel Bar.
        Label("FuelText");
        new GameObject("Fuel Bar").AddComponent<Image>();
        var reporter = new GameObject("Reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();
        new GameObject("ShowcaseTruck").AddComponent<Rotate>().AngleLimit = 90;
        new GameObject("ButtonFunctions").AddComponent<ButtonFunctions>();
    }

    static void LoadingScene()
    {
        new GameObject("Loading").AddComponent<loadingscene>();
    }

    static void GamePlay()
    {
        var holder = new GameObject("Levels");
        var levels = holder.AddComponent<Levels>();
        levels.missionDetailBox = new GameObject("missionDetailBox");
        levels.instructions = Label("Instructions", levels.missionDetailBox);
        // The gameplay panel and the three dialogs are made with false, as are the rate dialog and
        // each level, while missionDetailBox is not.
        levels.GamePlay = new GameObject("GamePlay", null, false);
        levels.TxtTimer = Label("TxtTimer", levels.GamePlay);
        levels.PauseDialog = new GameObject("PauseDialog", null, false);
        levels.GODialog = new GameObject("GODialog", null, false);
        levels.TxtTimeTakenGO = Label("TxtTimeTakenGO", levels.GODialog);
        levels.LCDialog = new GameObject("LCDialog", null, false);
        levels.TxtTimeTakenLC = Label("TxtTimeTakenLC", levels.LCDialog);
        levels.nxtBtn = new GameObject("nxtBtn", levels.LCDialog);
        levels.StarsObj = Inactive("Star", levels.LCDialog, 3);
        levels.img = new GameObject("img", levels.LCDialog);
        levels.fbRing = new GameObject("fbRing", levels.LCDialog);
        levels.twitterRing = new GameObject("twitterRing", levels.LCDialog);
        levels.rateDialog = new GameObject("rateDialog", null, false);
        // Both sounds are sources on the Levels holder; LCSound is the very clip object of the
        // complete sound, not a copy.
        levels.levelCompleteSound = Sound(holder, "complete");
        levels.levelFailedSound = Sound(holder, "failed");
        levels.LCSound = levels.levelCompleteSound.clip;

        var lvls = new GameObject("Lvls");
        // Ten levels, Level0 to Level9, under one Lvls object.
        levels.Lvls = Enumerable.Range(0, 10).Select(i => Level(i, lvls)).ToArray();

        // The player is tagged Player; its Arrow child holds the ArrowPointer, a NavMeshAgent that
        // is disabled and a Collider.
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioListener>();
        var arrow = new GameObject("Arrow", player);
        var pointer = arrow.AddComponent<ArrowPointer>();
        arrow.AddComponent<NavMeshAgent>().enabled = false;
        arrow.AddComponent<Collider>();
        // The bar, made with false, gives the pointer its Image, and its child Image starts at
        // fillAmount 0.
        var bar = new GameObject("LoadingBar", arrow, false);
        pointer.loadingBar = bar.AddComponent<Image>();
        new GameObject("Image", bar).AddComponent<Image>().fillAmount = 0;
    }

    /// <summary>
    /// For index 2 this gives Level2 with the text "Level 3: park the truck in the marked spot.",
    /// InstPoint at (20, 0, 0) turned 60 degrees about y, and Finish at (40, 0, 40).
    /// </summary>
    static GameObject Level(int index, GameObject lvls)
    {
        var level = new GameObject("Level" + index, lvls, false);
        var manager = level.AddComponent<LevelManager>();
        manager.instructions = "Level " + (index + 1) + ": park the truck in the marked spot.";
        manager.InstPoint = new GameObject("InstPoint", level).transform;
        manager.InstPoint.position = new Vector3(index * 10, 0, 0);
        manager.InstPoint.eulerAngles = new Vector3(0, index * 30, 0);
        // The finish's transform becomes finishPoint; its scalingObject has speed 1 and scale 1.2
        // on x and y.
        var finish = new GameObject("Finish", level) { tag = "Finish" };
        finish.transform.position = new Vector3(index * 10 + 20, 0, 40);
        finish.AddComponent<Collider>();
        var scaling = finish.AddComponent<scalingObject>();
        scaling.speed = 1;
        scaling.scaleX = scaling.scaleY = 1.2f;
        manager.finishPoint = finish.transform;
        return level;
    }

    static void Intro()
    {
        var title = Label("Title", null, "I am a terrible translator.");
        title.gameObject.AddComponent<TextTyper>();
        // The Developer label is left empty and is tagged developer.
        Label("Developer").gameObject.tag = "developer";
    }

    static void Translator()
    {
        // The translation label starts as Hello and carries both TranslateAPI and translation.
        var translation = Label("Translation", null, "Hello");
        translation.gameObject.AddComponent<TranslateAPI>();
        translation.gameObject.AddComponent<translation>();
        var input = new GameObject("TextInput");
        input.AddComponent<InputField>();
        Label("TextInputInputText", input);
        Label("Placeholder", input);
        Label("LabelInputLanguage", null, "English");
        new GameObject("InputTextChangeManager").AddComponent<InputTextChangeManager>();
        new GameObject("ButtonFunctions").AddComponent<ButtonFunctions>();
    }
}
