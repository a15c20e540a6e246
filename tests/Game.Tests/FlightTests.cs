/*
 * Checks the flight play and the scenes around it through the host. Fly stores the mode, level,
 * helicopter and controls prefs and then loads scene 5; the tests then step frames, send tap,
 * slide, touch and key commands, and read back texts, active objects, prefs and printed lines.
 * Outcomes are read from Application.loadedLevel: 7 after a won mission, 8 after a lost one and 0
 * for the main menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : GameTest
{
    /// <summary>
    /// The prefs are written before the load, so they are in place when scene 5 is built and its
    /// scripts start.
    /// </summary>
    static void Fly(int mode, int level = 1, int helicopter = 1, int controls = 1)
    {
        PlayerPrefs.SetInt("ModeSelected", mode);
        PlayerPrefs.SetInt("levelSelected", level);
        PlayerPrefs.SetInt("SelectedHelicopter", helicopter);
        PlayerPrefs.SetInt("ControlsSelected", controls);
        Load(5);
    }

    /// <summary>
    /// Exactly one of prefix1 to prefixN must be active, or Single throws; for example, Lit("Camp",
    /// 2) gives "Camp1" or "Camp2", whichever is active.
    /// </summary>
    static string Lit(string prefix, int count) =>
        Enumerable.Range(1, count).Select(i => prefix + i).Single(Active);

    [Fact]
    public void MusicPlaysLoopsAndChangesSong()
    {
        Assert.Contains("[sound] song1", Printed());
        Run("tap MusicManager.changeMusic");
        Assert.Equal(new[] { "[sound] song2" }, Printed());
        // After these two taps the last song printed is song1 again, so the changes wrap round to
        // the first song.
        Run("tap MusicManager.changeMusic", "tap MusicManager.changeMusic");
        Assert.Equal("[sound] song1", Printed()[^1]);
        // 1001 frames of 0.02 s are just over 20 s of play, after which song 1 is printed again.
        Host.Frames(1001);
        Assert.Equal(new[] { "[sound] song1" }, Printed());
    }

    [Fact]
    public void ThrottleDrivesTheSelectedHelicopter()
    {
        // The helicopter pref is one below the object's number: pref 2 flies Helicopter3, and the
        // default pref 1 flies Helicopter2.
        Fly(mode: 1, helicopter: 2, controls: 2);
        Assert.False(Find<AudioSource>("MusicManager").isPlaying);
        Assert.False(Active("Helicopter2") || Active("CNJoystick"));
        Assert.False(Find<MeshRenderer>("Arrow").enabled);
        HelicopterController helicopter = Find<HelicopterController>("Helicopter3");
        Run("slide ThrottleSlider 0.8", "frames 10");
        float height = helicopter.transform.position.y;
        Run("frames 10");
        Assert.True(helicopter.EngineForce > 2);
        Assert.True(helicopter.transform.position.y > height + 0.2f);
        // The text shows the force less 0.1 to two decimals; for example, a force of 2.37 reads
        // "2.27".
        Assert.Equal((helicopter.EngineForce - 0.1f).ToString("0.00"), Text("EngineForce"));
        Run("slide ThrottleSlider 0.1", "frames 20");
        Assert.True(helicopter.EngineForce < -3);
    }

    [Theory]
    [InlineData(0.775f, 0.1f)]
    [InlineData(0.6f, 0.008f)]
    [InlineData(0.5f, -0.008f)]
    [InlineData(0.39f, -0.3f)]
    public void ThrottleBandsChangeTheEngineForceEachFrame(float throttle, float change)
    {
        Fly(mode: 1);
        HelicopterController helicopter = Find<HelicopterController>("Helicopter2");
        Find<Slider>("ThrottleSlider").value = throttle;
        float before = helicopter.EngineForce;
        Host.Frames(1);
        // The precision of four decimals lets float rounding through, but it would catch a frame
        // with no step or with two steps.
        Assert.Equal(before + change, helicopter.EngineForce, 4);
    }

    [Fact]
    public void RescueDeliversPatientsToCampsUntilTheMissionIsWon()
    {
        // Level 2 needs two deliveries, as the "n / 2" counter shows.
        Fly(mode: 2, level: 2);
        string point = Lit("LandingPoint", 12);
        Transform arrow = GameObject.Find("ArrowPointer1").transform;
        Host.Frames(200);
        Vector3 away = arrow.position - GameObject.Find(point).transform.position;
        // Compares unit vectors: after 200 frames the arrow's forward axis must run along the line
        // from the landing point to the arrow, within two decimals.
        Assert.Equal(0, (arrow.rotation * Vector3.forward - away / away.magnitude).magnitude, 2);
        for (int delivery = 1; delivery <= 2; delivery++)
        {
            Run("touch " + point + " Helicopter2");
            Assert.True(Active("Timer"));
            Run("touch " + Lit("Camp", 2) + " Helicopter2", "frames 1");
            Assert.Equal(delivery + " / 2", Text("CheckpointCounter"));
            Assert.Equal(50 * delivery, PlayerPrefs.GetInt("EarnedCash"));
            // The range allows one to three patients per delivery; for example, 2 to 6 after the
            // second delivery.
            Assert.InRange(PlayerPrefs.GetInt("PatientsSaved"), delivery, 3 * delivery);
            point = Lit("LandingPoint", 12);
        }
        // After the last delivery, 190 frames (3.8 s) reach scene 6, and 20 more frames (4.2 s in
        // all) reach scene 7.
        Host.Frames(190);
        Assert.Equal(6, Application.loadedLevel);
        Host.Frames(20);
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void RunningOutOfTimeLosesBeforeTheFirstDeliveryAndWinsAfterIt()
    {
        Fly(mode: 2, level: 1);
        // 4300 frames are 86 s of play; level 1 with no delivery ends lost (8), while level 2 with
        // one of its two deliveries ends won (7).
        Run("touch " + Lit("LandingPoint", 12) + " Helicopter2", "frames 4300");
        Assert.Equal(8, Application.loadedLevel);
        Fly(mode: 2, level: 2);
        Run("touch " + Lit("LandingPoint", 12) + " Helicopter2");
        Run("touch " + Lit("Camp", 2) + " Helicopter2", "frames 4300");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void FollowCameraEasesTowardItsTargetAndHeading()
    {
        Fly(mode: 1);
        Transform helicopter = GameObject.Find("Helicopter2").transform;
        Transform camera = GameObject.Find("Helicopter2MainCamera").transform;
        helicopter.position = new Vector3(0, 0, 100);
        helicopter.rotation = Quaternion.LookRotation(new Vector3(1, -1, 0));
        Host.Frames(1);
        // With the helicopter at z 100, the camera is only at z 10 after one frame, so it covers
        // just part of the gap each frame.
        Assert.Equal(10, camera.position.z, 3);
        Host.Frames(300);
        // The helicopter faces (1, -1, 0), yet the camera settles on (1, 0, 0): it follows the
        // horizontal heading, not the dive.
        Vector3 heading = camera.rotation * Vector3.forward;
        Assert.Equal(1, heading.x, 3);
        Assert.Equal(0, heading.y, 3);
    }

    [Fact]
    public void PauseStopsTimeAndItsMenuResumesReplaysOrLeaves()
    {
        Fly(mode: 2);
        Run("touch " + Lit("LandingPoint", 12) + " Helicopter2");
        Printed();
        Run("key escape");
        string[] printed = Printed();
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", printed);
        Assert.Contains("[ad] Unity Ads video at unity-game-id", printed);
        Assert.True(Active("PauseMenu"));
        string timer = Text("Timer");
        Run("frames 100");
        // The timer text is read 100 frames apart to show that it stands still while the pause
        // menu is up.
        Assert.Equal(timer, Text("Timer"));
        Run("tap PauseManager.ResumeClicked", "frames 100");
        Assert.False(Active("PauseMenu"));
        Assert.NotEqual(timer, Text("Timer"));

        PauseManager pause = Find<PauseManager>("PauseManager");
        Run("tap PauseManager.cameraClicked");
        Assert.True(pause.topCamera.gameObject.activeSelf && pause.topCamera1.gameObject.activeSelf);
        Assert.False(pause.mainCamera.gameObject.activeSelf || pause.mainCamera1.gameObject.activeSelf);
        Run("tap PauseManager.cameraClicked");
        Assert.True(pause.mainCamera.gameObject.activeSelf && pause.mainCamera1.gameObject.activeSelf);

        Printed();
        Run("tap PauseManager.ReplayClicked");
        // The scene line is printed by the time the tap returns, so the command ran the frame at
        // whose end the pending load happens.
        Assert.Contains("[scene 5] Loading", Printed());
        Run("tap PauseManager.MainMenuClicked");
        Assert.Contains("[CrossPromotion] icon shown", Printed());
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MissionWonCreditsTheRewardOnceAndUnlocksTheNextMission()
    {
        PlayerPrefs.SetInt("CurrentCash", 1000);
        PlayerPrefs.SetInt("EarnedCash", 250);
        PlayerPrefs.SetInt("levelSelected", 3);
        PlayerPrefs.SetInt("PatientsSaved", 4);
        Load(7);
        Assert.Equal("1250", Text("Cash"));
        Assert.Equal(1250, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal("reward: 250", Text("Reward"));
        Assert.Equal("you saved 4 people", Text("PatientsSaved"));
        // Winning level 3 clears only mission 4's lock; mission 5 keeps its lock of 1.
        Assert.Equal(0, PlayerPrefs.GetInt("Mission4Locked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission5Locked"));
        PlayerPrefs.SetInt("SelectedHelicopter", 1);
        Run("tap MissionWonManager.NextMissionClicked");
        Assert.Equal(4, PlayerPrefs.GetInt("levelSelected"));
        Assert.Contains("[scene 5] Loading", Printed());

        PlayerPrefs.SetInt("levelSelected", 14);
        Load(7);
        Run("tap MissionWonManager.NextMissionClicked");
        Assert.Equal(15, PlayerPrefs.GetInt("levelSelected"));
        Load(7);
        Run("tap MissionWonManager.NextMissionClicked");
        // Level 14 goes on to 15, but 15 stays 15, so 15 is the last mission the button leads to.
        Assert.Equal(15, PlayerPrefs.GetInt("levelSelected"));
        Load(7);
        Run("tap MissionWonManager.MainMenuClicked");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MissionLostResumesMusicAndOffersReplayOrMenu()
    {
        Fly(mode: 1);
        Printed();
        Load(8);
        string[] printed = Printed();
        Assert.Contains("[CrossPromotion] interstitial shown", printed);
        Assert.Contains("[sound] song1", printed);
        Assert.Equal("100", Text("Cash"));
        Run("tap MissionLostManager.ReplayClicked");
        Assert.Contains("[scene 5] Loading", Printed());
        Load(8);
        Run("tap MissionLostManager.MainMenuClicked");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RestartReloadsTheSceneNamedMain()
    {
        Fly(mode: 1);
        Printed();
        Run("tap UIGameController.RestartGame");
        Assert.Contains("[scene 6] Main", Printed());
    }
}
