using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>The checkpoint-race screens, each in a scene of its own beside the host's table.</summary>
public class RaceTests : GameTest
{
    static void Open(System.Action build)
    {
        SceneManager.AddScene(20, "Race", build);
        Load(20);
    }

    static Slider Bar(string name) => Make(name).AddComponent<Slider>();

    [Fact]
    public void Job21_MissionBrowserShowsEachMissionAndSelectsIt()
    {
        Open(() =>
        {
            MissionSelectScriptManager m = Make("MissionSelectScriptManager").AddComponent<MissionSelectScriptManager>();
            (m.lockStatus, m.nextLockedButton, m.MissionObjective) = (Label("Lock"), Label("NextButton"), Label("Objective"));
            (m.Reward, m.CurrentCash) = (Label("Reward"), Label("Cash"));
            Make("Forward").tag = "forward arrow";
            Make("Back").tag = "back arrow";
        });
        Assert.Equal(PlayerPrefs.GetString("Mission1Objective"), Text("Objective"));
        Assert.False(Active("Back"));
        Run("tap MissionSelectScriptManager.Next");
        Assert.Equal(PlayerPrefs.GetString("Mission2Objective"), Text("Objective"));
        Assert.Equal("" + PlayerPrefs.GetInt("Mission2Reward"), Text("Reward"));
        Assert.True(Active("Back") && Active("Forward"));
        for (int i = 0; i < 10; i++)
            Run("tap MissionSelectScriptManager.Next");
        Assert.False(Active("Forward"));
        Run("tap MissionSelectScriptManager.Previous", "tap MissionSelectScriptManager.ButtonPressed");
        Assert.Equal(PlayerPrefs.GetInt("Mission11Reward"), PlayerPrefs.GetInt("EarnedCash"));
        Assert.Equal(PlayerPrefs.GetInt("Level11Time"), PlayerPrefs.GetInt("MissionTime"));
        Assert.True(PlayerPrefs.GetInt("MissionTime") >= 60);
        Assert.Equal(11, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(2, Application.loadedLevel);
    }

    static void HelicopterBrowser() => Open(() =>
    {
        SelectHelicopterScriptManager m = Make("SelectHelicopterScriptManager").AddComponent<SelectHelicopterScriptManager>();
        (m.HelicopterName, m.availibility, m.nextLockIndicator, m.HeliName) = (Label("Title"), Label("Availability"), Label("NextLock"), Label("HeliName"));
        (m.CurrentCash, m.controlsImage, m.forwardarrow, m.backarrow) = (Label("Cash"), Make("Picture").AddComponent<Image>(), Make("Forward"), Make("Back"));
        (m.speedSlider, m.controlSlider, m.engineSlider) = (Bar("Speed"), Bar("Control"), Bar("Engine"));
    });

    [Fact]
    public void Job22_HelicopterBrowserShowsEachHelicopterAndPicksIt()
    {
        PlayerPrefs.SetInt("ModeSelected", 2);
        Printed();
        HelicopterBrowser();
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        Assert.Equal(PlayerPrefs.GetString("Helicopter1Name"), Text("HeliName"));
        Run("tap SelectHelicopterScriptManager.Next");
        Assert.Equal(PlayerPrefs.GetString("Helicopter2Name"), Text("HeliName"));
        Assert.Equal(PlayerPrefs.GetFloat("Helicopter2Speed"), Find<Slider>("Speed").value);
        Assert.InRange(Find<Slider>("Engine").value, 0.1f, 1);
        Assert.False(Active("Forward"));
        Run("tap SelectHelicopterScriptManager.ButtonPressed");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedHelicopter"));
        Assert.Equal(3, Application.loadedLevel);
        HelicopterBrowser();
        Run("tap SelectHelicopterScriptManager.BackButtonPressed");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Job23_ControlBrowserSavesTouchOrAccelerometer()
    {
        System.Action browser = () =>
        {
            SelectControlScriptManager m = Make("SelectControlScriptManager").AddComponent<SelectControlScriptManager>();
            (m.backarrow, m.forwardarrow, m.currentCash, m.controlText) = (Make("Back"), Make("Forward"), Label("Cash"), Label("Control"));
            m.controlsImage = Make("Picture").AddComponent<Image>();
        };
        Open(browser);
        Assert.Equal("Touch", Text("Control"));
        Run("tap SelectControlScriptManager.Next");
        Assert.Equal("Accelerometer", Text("Control"));
        Run("tap SelectControlScriptManager.ButtonPressed");
        Assert.Equal(2, PlayerPrefs.GetInt("ControlsSelected"));
        Assert.Equal(4, Application.loadedLevel);
        Open(browser);
        Run("tap SelectControlScriptManager.BackButtonPressed");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Job24_RacePassesTheCheckpointsInOrderAgainstTheClock()
    {
        PlayerPrefs.SetInt("MissionSelected", 2);
        PlayerPrefs.SetInt("SelectedHelicopter", 2);
        PlayerPrefs.SetInt("MissionTime", 3);
        Open(() =>
        {
            TimeScoreManager t = Make("TimeScoreManager").AddComponent<TimeScoreManager>();
            t.CheckpointsList = new[] { Make("Course1", null, false), Make("Course2", null, false) };
            foreach (GameObject course in t.CheckpointsList)
            {
                course.AddComponent<CheckpointController>();
                for (int i = 1; i <= 3; i++)
                    Make(course.name + "Checkpoint" + i, course).AddComponent<Checkpoint>();
            }
            t.HelicopterList = new[] { Make("Helicopter2", null, false), Make("Helicopter3", null, false) };
            t.HelicopterList[1].AddComponent<Collider>();
            (t.landingPad, t.timeRemaining, t.checkpointCount) = (Make("Pad"), Label("TimeRemaining"), Label("CheckpointCount"));
        });
        Assert.True(Active("Helicopter3") && Active("Course2Checkpoint1"));
        Assert.False(Active("Course1") || Active("Course2Checkpoint2"));
        Assert.Equal("0/3", Text("CheckpointCount"));
        for (int i = 1; i <= 3; i++)
        {
            Assert.False(Active("LandingPad"));
            Run("touch Course2Checkpoint" + i + " Helicopter3");
            Assert.Equal(i + "/3", Text("CheckpointCount"));
        }
        Assert.True(Active("LandingPad"));
        Assert.InRange(PlayerPrefs.GetFloat("TotalTimeSpent"), 0.05f, 0.2f);
        Run("frames 145");
        Assert.Equal(20, Application.loadedLevel);
        Run("frames 10");
        Assert.Equal(7, Application.loadedLevel);
    }

    static void Won() => Open(() =>
    {
        MissionWonScriptManager m = Make("MissionWonScriptManager").AddComponent<MissionWonScriptManager>();
        (m.CurrentCash, m.Reward, m.timeSpent, m.nextMissionObj) = (Label("Cash"), Label("Reward"), Label("Time"), Label("NextObjective"));
    });

    [Fact]
    public void Job25_RaceWonPaysTheRewardAndSelectsTheNextMission()
    {
        PlayerPrefs.SetInt("EarnedCash", 300);
        PlayerPrefs.SetInt("MissionSelected", 3);
        PlayerPrefs.SetFloat("TotalTimeSpent", 42.6f);
        Printed();
        Won();
        Assert.Equal("400", Text("Cash"));
        Assert.Equal(400, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal("43", Text("Time"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission4Locked"));
        Assert.Equal(4, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(PlayerPrefs.GetString("Mission4Objective"), Text("NextObjective"));
        Assert.Equal(PlayerPrefs.GetInt("Mission4Reward"), PlayerPrefs.GetInt("EarnedCash"));
        string[] printed = Printed();
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", printed);
        Assert.Contains("[ad] Unity Ads video at unity-game-id", printed);
        Run("tap MissionWonScriptManager.gameClicked 2");
        Assert.Contains("[url] https://itunes.apple.com/us/app/example-game-two/id000000002?mt=8", Printed());
        Run("tap MissionWonScriptManager.NextMissionButton");
        Assert.Equal(4, Application.loadedLevel);
        PlayerPrefs.SetInt("MissionSelected", 12);
        Won();
        Assert.Equal(12, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission13Locked"));
        Run("tap MissionWonScriptManager.ButtonPressed");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Job26_RaceLostShowsCashAndTimeThenMenuOrReplay()
    {
        PlayerPrefs.SetFloat("TotalTimeSpent", 17.4f);
        System.Action lost = () =>
        {
            MissionLostScriptManager m = Make("MissionLostScriptManager").AddComponent<MissionLostScriptManager>();
            (m.currentCash, m.displayTime) = (Label("Cash"), Label("Time"));
        };
        Printed();
        Open(lost);
        Assert.Equal("100", Text("Cash"));
        Assert.Equal("17", Text("Time"));
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        Run("tap MissionLostScriptManager.ReplayButtonPressed");
        Assert.Equal(4, Application.loadedLevel);
        Open(lost);
        Run("tap MissionLostScriptManager.MenuButtonPressed");
        Assert.Equal(0, Application.loadedLevel);
    }
}
