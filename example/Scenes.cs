/*
 * Registers a builder method under each scene number, and each builder makes that scene's objects.
 * Register fills numbers 0 to 9 for the rescue build. Host calls RegisterRace afterwards, and only
 * for the race argument; it gives 1-4, 7 and 8 to the race screens while 0, 5, 6 and 9 stay the
 * rescue build's. Every builder goes through Make, so parenting and the active flag are settled in
 * one place, and Label, Bar, Clip, Point and Helicopter wrap the common shapes. Objects made
 * inactive, or put under an inactive parent, stay out of GameObject.Find, and so out of the host's
 * touch and slide commands, until a script switches them on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The rescue build's scene table, and the checkpoint-race variant's screens that replace some of its
/// scenes: each scene's objects, named as the scripts find them, with the inspector fields filled.
/// Art and sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The numbers are the ones the game's scripts pass to Application.LoadLevel. The builder for 9
    /// adds nothing, so the store scene comes up empty.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene(0, "MainMenu", MainMenu);
        SceneManager.AddScene(1, "SelectMode", () => Make("SelectModeManager").AddComponent<SelectModeManager>().playerCash = Label("Cash"));
        SceneManager.AddScene(2, "SelectMission", SelectMission);
        SceneManager.AddScene(3, "SelectHelicopter", SelectHelicopter);
        SceneManager.AddScene(4, "SelectControls", () => Make("ControlsSelectedManager").AddComponent<ControlsSelectedManager>().playerCash = Label("Cash"));
        SceneManager.AddScene(5, "Loading", () => Make("Loading").AddComponent<Loading>());
        SceneManager.AddScene(6, "Main", Flight);
        SceneManager.AddScene(7, "MissionWon", MissionWon);
        SceneManager.AddScene(8, "MissionLost", () => Make("MissionLostManager").AddComponent<MissionLostManager>().playerCash = Label("Cash"));
        SceneManager.AddScene(9, "Store", () => { });
    }

    /// <summary>The race variant's scenes, numbered by its own loads, over the rescue build's 1-4, 7 and 8.</summary>
    public static void RegisterRace()
    {
        // Here scene 7 is the lost screen and 8 the won screen, so HelicopterController's
        // LoadLevel(8) on the landing pad leads to RaceWon.
        SceneManager.AddScene(1, "MissionSelect", MissionBrowser);
        SceneManager.AddScene(2, "HelicopterSelect", HelicopterBrowser);
        SceneManager.AddScene(3, "ControlSelect", ControlBrowser);
        SceneManager.AddScene(4, "Race", Race);
        SceneManager.AddScene(7, "RaceLost", RaceLost);
        SceneManager.AddScene(8, "RaceWon", RaceWon);
    }

    /// <summary>
    /// The parent is set before the active flag. A child of an inactive parent stays inactive in
    /// the hierarchy even when active is true, and a null parent leaves the object at the root.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the new Text rather than its object, because the managers' label fields take a Text.
    /// </summary>
    public static Text Label(string name, GameObject parent = null, bool active = true) =>
        Make(name, parent, active).AddComponent<Text>();

    /// <summary>
    /// AudioSource.isPlaying compares elapsed real time with length, so the 0.2-second click counts
    /// as playing for 0.2 seconds after Play.
    /// </summary>
    public static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    static void MainMenu()
    {
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        // One clip object serves as both SoundManager's sound and GlobalGameObject's click.
        AudioClip click = Clip("click", 0.2f);
        sound.AddComponent<SoundManager>().soundToPlay = click;

        GameObject music = Make("MusicManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().songs = new[] { Clip("song1", 20), Clip("song2", 20), Clip("song3", 20) };

        GlobalGameObject global = Make("GlobalGameObject").AddComponent<GlobalGameObject>();
        global.clickSound = click;
        global.bucksSpentAudio = Clip("bucksSpent", 0.5f);
        global.bucksAddedAudio = Clip("bucksAdded", 0.5f);

        AdsInappManager ads = Make("AdsInAppManager").AddComponent<AdsInappManager>();
        ads.PritaVan = true;
        ads.AdmobAndroidBannerID = "admob-banner-id";
        ads.AdmobAndroidInterstitialID = "admob-interstitial-id";
        ads.LeadboltAndroidID = "leadbolt-app-key";
        ads.UnityAndroidID = "unity-game-id";

        GameObject popups = Make("PopupManager");
        PopUpManager popup = popups.AddComponent<PopUpManager>();
        // The canvas is made inactive. Heading, Message and the three buttons are made active, but
        // they are inactive in the hierarchy and out of GameObject.Find until a script switches
        // the canvas on.
        popup.popUpCanvas = Make("PopUpCanvas", popups, false);
        popup.popUpHeadingText = Label("Heading", popup.popUpCanvas);
        popup.popUpMessageText = Label("Message", popup.popUpCanvas);
        popup.okButton = Make("OKButton", popup.popUpCanvas).AddComponent<Image>();
        popup.appQuitYesButton = Make("YesButton", popup.popUpCanvas).AddComponent<Image>();
        popup.appQuitNoButton = Make("NoButton", popup.popUpCanvas).AddComponent<Image>();

        Make("CrossPromotion").AddComponent<CrossPromotion>();
        Make("MainMenuManager").AddComponent<MainMenuManager>();
    }

    static void SelectMission()
    {
        SelectMissionManager manager = Make("SelectMissionManager").AddComponent<SelectMissionManager>();
        manager.playerCash = Label("Cash");
        // Array index i holds Mission(i+1)Lock: index 0 is Mission1Lock and index 14 is
        // Mission15Lock.
        manager.missionStatus = new GameObject[15];
        for (int i = 0; i < 15; i++)
            manager.missionStatus[i] = Make("Mission" + (i + 1) + "Lock");
    }

    static void SelectHelicopter()
    {
        SelectHelicopterManager manager = Make("SelectHelicopterManager").AddComponent<SelectHelicopterManager>();
        manager.playerCash = Label("Cash");
        manager.lockStatus = Make("Heli2Lock");
        manager.lockMessage = Label("LockMessage");
    }

    static void Flight()
    {
        // The pointer takes this one slider object as a GameObject and ThrottleControl takes it as
        // the Slider; it starts at 0.5.
        GameObject throttleSlider = Make("ThrottleSlider");
        Slider slider = throttleSlider.AddComponent<Slider>();
        slider.value = 0.5f;

        GameObject arrow = Make("ArrowPointer1");
        Make("Arrow", arrow).AddComponent<MeshRenderer>();
        LookAtTargetController pointer = arrow.AddComponent<LookAtTargetController>();
        pointer.timer = Label("Timer", null, false);
        pointer.checkpointCounter = Label("CheckpointCounter");
        pointer.slider = throttleSlider;
        pointer.patientMessage = Make("PatientsPickedUpMessage", null, false);
        pointer.patientMessage1 = Make("PatientsDeliveredMessage", null, false);
        pointer.landingPoints = new GameObject[12];
        // Twelve points in a 4-by-3 grid. Column i % 4 gives x = -150, -50, 50 or 150, and row i /
        // 4 gives z = 100, 200 or 300; i = 5 puts LandingPoint6 at (-50, 0, 200).
        for (int i = 0; i < 12; i++)
            pointer.landingPoints[i] = Point("LandingPoint" + (i + 1), new Vector3(100 * (i % 4) - 150, 0, 100 * (i / 4) + 100));
        // The two camps lie at x = -300 and x = 300, outside the grid's x range.
        pointer.camps = new[] { Point("Camp1", new Vector3(-300, 0, 0)), Point("Camp2", new Vector3(300, 0, 0)) };

        PauseManager pause = Make("PauseManager").AddComponent<PauseManager>();
        pause.PauseMenu = Make("PauseMenu", null, false).AddComponent<Image>();
        // Helicopter i gets its main camera at index 2i and its top camera at 2i+1. So
        // Helicopter2's pair is cameras 0-1 and Helicopter3's is 2-3, matching the four pause
        // fields below.
        Camera[] cameras = new Camera[4];
        GameObject[] helicopters = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Helicopters are numbered from 2, so i = 1 makes Helicopter3 with
            // Helicopter3MainCamera and Helicopter3TopCamera. The cameras are children of an
            // inactive helicopter, so they are inactive in the hierarchy with it.
            helicopters[i] = Helicopter(i + 2);
            GameObject main = Make("Helicopter" + (i + 2) + "MainCamera", helicopters[i]);
            cameras[2 * i] = main.AddComponent<Camera>();
            main.AddComponent<FollowTargetCamera>().Target = helicopters[i].transform;
            cameras[2 * i + 1] = Make("Helicopter" + (i + 2) + "TopCamera", helicopters[i], false).AddComponent<Camera>();
        }
        pause.mainCamera = cameras[0];
        pause.topCamera = cameras[1];
        pause.mainCamera1 = cameras[2];
        pause.topCamera1 = cameras[3];

        ThrottleControl throttle = Make("ThrottleControl").AddComponent<ThrottleControl>();
        throttle.listHelicopter = helicopters;
        throttle.slider = slider;
        // CNJoystick gets no component; only its name is provided.
        Make("CNJoystick");

        UIGameController ui = Make("UIGameController").AddComponent<UIGameController>();
        ui.EngineForceView = Label("EngineForce");
        ui.RestartButton = Make("RestartButton");
        ui.InfoButton = Make("InfoButton");
        ui.InfoPanel = Make("InfoPanel", null, false);
    }

    /// <summary>A helicopter, switched off until the selection switches it on.</summary>
    static GameObject Helicopter(int number)
    {
        // The collider makes the helicopter usable as the second object of the host's touch
        // command, which passes that object's Collider to the trigger. Flight and Race each call
        // this and get their own new pair.
        GameObject helicopter = Make("Helicopter" + number, null, false);
        helicopter.AddComponent<Collider>();
        helicopter.AddComponent<HelicopterController>();
        return helicopter;
    }

    static GameObject Point(string name, Vector3 position)
    {
        // Points start inactive, so a landing point or camp is out of GameObject.Find until a
        // script switches it on.
        GameObject point = Make(name, null, false);
        point.transform.position = position;
        point.AddComponent<CheckpontManager>();
        return point;
    }

    static void MissionWon()
    {
        MissionWonManager manager = Make("MissionWonManager").AddComponent<MissionWonManager>();
        manager.playerCash = Label("Cash");
        manager.reward = Label("Reward");
        manager.patientsSaved = Label("PatientsSaved");
    }

    static Slider Bar(string name) => Make(name).AddComponent<Slider>();

    static void MissionBrowser()
    {
        MissionSelectScriptManager m = Make("MissionSelectScriptManager").AddComponent<MissionSelectScriptManager>();
        (m.lockStatus, m.nextLockedButton, m.MissionObjective) = (Label("Lock"), Label("NextButton"), Label("Objective"));
        (m.Reward, m.CurrentCash) = (Label("Reward"), Label("Cash"));
        // Only the mission browser's arrows get tags; the helicopter and control browsers receive
        // theirs through fields instead.
        Make("Forward").tag = "forward arrow";
        Make("Back").tag = "back arrow";
    }

    static void HelicopterBrowser()
    {
        SelectHelicopterScriptManager m = Make("SelectHelicopterScriptManager").AddComponent<SelectHelicopterScriptManager>();
        (m.HelicopterName, m.availibility, m.nextLockIndicator, m.HeliName) = (Label("Title"), Label("Availability"), Label("NextLock"), Label("HeliName"));
        (m.CurrentCash, m.controlsImage, m.forwardarrow, m.backarrow) = (Label("Cash"), Make("Picture").AddComponent<Image>(), Make("Forward"), Make("Back"));
        (m.speedSlider, m.controlSlider, m.engineSlider) = (Bar("Speed"), Bar("Control"), Bar("Engine"));
    }

    static void ControlBrowser()
    {
        SelectControlScriptManager m = Make("SelectControlScriptManager").AddComponent<SelectControlScriptManager>();
        (m.backarrow, m.forwardarrow, m.currentCash, m.controlText) = (Make("Back"), Make("Forward"), Label("Cash"), Label("Control"));
        m.controlsImage = Make("Picture").AddComponent<Image>();
    }

    static void Race()
    {
        TimeScoreManager t = Make("TimeScoreManager").AddComponent<TimeScoreManager>();
        t.CheckpointsList = new GameObject[12];
        // Twelve inactive courses, each the parent of three Checkpoint children in order.
        // CheckpointController switches on only the child at CheckpointId, which is 0 at start, so
        // Course1Checkpoint1 comes first for course 0.
        for (int course = 0; course < 12; course++)
        {
            t.CheckpointsList[course] = Make("Course" + (course + 1), null, false);
            t.CheckpointsList[course].AddComponent<CheckpointController>();
            for (int i = 1; i <= 3; i++)
                Make("Course" + (course + 1) + "Checkpoint" + i, t.CheckpointsList[course]).AddComponent<Checkpoint>();
        }
        t.HelicopterList = new[] { Helicopter(2), Helicopter(3) };
        // HelicopterController loads scene 8, RaceWon here, only on touching an object named
        // LandingPad, so this pad, made as Helipad, wins only after it is renamed.
        t.landingPad = Make("Helipad");
        t.landingPad.AddComponent<Collider>();
        (t.timeRemaining, t.checkpointCount) = (Label("TimeRemaining"), Label("CheckpointCount"));
    }

    static void RaceLost()
    {
        MissionLostScriptManager m = Make("MissionLostScriptManager").AddComponent<MissionLostScriptManager>();
        (m.currentCash, m.displayTime) = (Label("Cash"), Label("Time"));
    }

    static void RaceWon()
    {
        MissionWonScriptManager m = Make("MissionWonScriptManager").AddComponent<MissionWonScriptManager>();
        (m.CurrentCash, m.Reward, m.timeSpent, m.nextMissionObj) = (Label("Cash"), Label("Reward"), Label("Time"), Label("NextObjective"));
    }
}
