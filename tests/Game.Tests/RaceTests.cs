/*
 * Runs the checkpoint-race variant, built with race: true, through the main menu 0, mission
 * browser 1, helicopter browser 2, control browser 3, race 4, lost 7 and won 8 scenes. The
 * browsers page with Next and Previous, show the current item's PlayerPrefs data, and save the
 * pick before loading the next scene. The race and result screens then read those saved keys. Most
 * expected values are read from PlayerPrefs keys rather than written as literals, so the tests
 * follow the data the first launch writes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The checkpoint-race screens, from the host's race table.</summary>
public class RaceTests : GameTest
{
    public RaceTests() : base(race: true) { }

    /// <summary>What the browsers save before the race: mission, helicopter and a 3 s time.</summary>
    static void Picked(int mission, int helicopter)
    {
        PlayerPrefs.SetInt("MissionSelected", mission);
        PlayerPrefs.SetInt("SelectedHelicopter", helicopter);
        // A 3 s limit keeps the timeout test short: the race in RaceLost runs out within 155
        // frames.
        PlayerPrefs.SetInt("MissionTime", 3);
    }

    [Fact]
    public void MissionBrowserShowsEachMissionAndSelectsIt()
    {
        Run("tap MainMenuManager.PlayPressed");
        Assert.Equal(PlayerPrefs.GetString("Mission1Objective"), Text("Objective"));
        // On mission 1 Back is hidden. After one Next both arrows show.
        Assert.False(Active("Back"));
        Run("tap MissionSelectScriptManager.Next");
        Assert.Equal(PlayerPrefs.GetString("Mission2Objective"), Text("Objective"));
        Assert.Equal("" + PlayerPrefs.GetInt("Mission2Reward"), Text("Reward"));
        Assert.True(Active("Back") && Active("Forward"));
        // Ten more Next taps from mission 2 reach mission 12. Forward is hidden there, and
        // Previous then lands on mission 11.
        for (int i = 0; i < 10; i++)
            Run("tap MissionSelectScriptManager.Next");
        Assert.False(Active("Forward"));
        Run("tap MissionSelectScriptManager.Previous", "tap MissionSelectScriptManager.ButtonPressed");
        // Choosing a mission copies its reward to EarnedCash and its level time to MissionTime,
        // which is at least 60 s for mission 11.
        Assert.Equal(PlayerPrefs.GetInt("Mission11Reward"), PlayerPrefs.GetInt("EarnedCash"));
        Assert.Equal(PlayerPrefs.GetInt("Level11Time"), PlayerPrefs.GetInt("MissionTime"));
        Assert.True(PlayerPrefs.GetInt("MissionTime") >= 60);
        Assert.Equal(11, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(2, Application.loadedLevel);
        Run("tap SelectHelicopterScriptManager.BackButtonPressed");
        // Setting the lowercase mission2Locked key to 1 locks mission 2 in this browser, so the
        // next ButtonPressed becomes a purchase.
        PlayerPrefs.SetInt("mission2Locked", 1);
        PlayerPrefs.SetInt("CurrentCash", 1000);
        Run("tap MissionSelectScriptManager.Next", "tap MissionSelectScriptManager.ButtonPressed");
        // The purchase takes 1000 to 250, so the price is 750. The browser stays on scene 1 and
        // shows NEXT on the button.
        Assert.Equal("NEXT", Text("NextButton"));
        Assert.Equal(250, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(1, Application.loadedLevel);
        Run("tap MissionSelectScriptManager.BackButtonPressed");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HelicopterBrowserShowsEachHelicopterAndPicksIt()
    {
        PlayerPrefs.SetInt("ModeSelected", 2);
        Printed();
        Load(2);
        // In mode 2 the ad line is printed when the helicopter browser loads.
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        Assert.Equal(PlayerPrefs.GetString("Helicopter1Name"), Text("HeliName"));
        Run("tap SelectHelicopterScriptManager.Next");
        Assert.Equal(PlayerPrefs.GetString("Helicopter2Name"), Text("HeliName"));
        // The Speed slider shows the stored speed. The Engine slider is only checked to fall
        // between 0.1 and 1.
        Assert.Equal(PlayerPrefs.GetFloat("Helicopter2Speed"), Find<Slider>("Speed").value);
        Assert.InRange(Find<Slider>("Engine").value, 0.1f, 1);
        // Helicopter 2 is the last one, so Forward is hidden.
        Assert.False(Active("Forward"));
        PlayerPrefs.SetInt("heli2locked", 1);
        // 3000 is short and 4000 leaves 500, so this helicopter costs 3500. The first paid press
        // only unlocks it, and a second press selects it and loads scene 3.
        PlayerPrefs.SetInt("CurrentCash", 3000);
        Run("tap SelectHelicopterScriptManager.ButtonPressed");
        Assert.Contains("[dialog] Sorry: You have not enough bucks to unlock this item!", Printed());
        PlayerPrefs.SetInt("CurrentCash", 4000);
        Run("tap SelectHelicopterScriptManager.ButtonPressed");
        Assert.Equal("AVAILABLE", Text("Availability"));
        Assert.Equal(500, PlayerPrefs.GetInt("CurrentCash"));
        Run("tap SelectHelicopterScriptManager.ButtonPressed");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedHelicopter"));
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ControlBrowserSavesTouchOrAccelerometer()
    {
        Picked(1, 1);
        Load(3);
        // Touch is the first option. Next moves to Accelerometer, which is saved as 2.
        Assert.Equal("Touch", Text("Control"));
        Run("tap SelectControlScriptManager.Next");
        Assert.Equal("Accelerometer", Text("Control"));
        Run("tap SelectControlScriptManager.ButtonPressed");
        Assert.Equal(2, PlayerPrefs.GetInt("ControlsSelected"));
        Assert.Equal(4, Application.loadedLevel);
        Load(3);
        Run("tap SelectControlScriptManager.BackButtonPressed");
        // Back returns to the helicopter browser (2).
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void RacePassesTheCheckpointsInOrderAndLandsOnThePad()
    {
        Picked(2, 2);
        Load(4);
        // Helicopter 2 turns on the Helicopter3 object, and mission 2 turns on Course2 with only
        // its first checkpoint active.
        Assert.True(Active("Helicopter3") && Active("Course2Checkpoint1"));
        Assert.False(Active("Course1") || Active("Course2Checkpoint2"));
        Assert.Equal("0/3", Text("CheckpointCount"));
        for (int i = 1; i <= 3; i++)
        {
            // Touching the helipad before the last checkpoint must not end the race, so the scene
            // stays 4 in each round.
            Run("touch Helicopter3 Helipad");
            Assert.Equal(4, Application.loadedLevel);
            // Each checkpoint touch advances the counter: 1/3, 2/3, then 3/3.
            Run("touch Course2Checkpoint" + i + " Helicopter3");
            Assert.Equal(i + "/3", Text("CheckpointCount"));
        }
        // TotalTimeSpent holds the elapsed race time, which is still small after these few steps.
        Assert.InRange(PlayerPrefs.GetFloat("TotalTimeSpent"), 0.05f, 0.2f);
        Run("touch Helicopter3 LandingPad");
        // Landing after all three checkpoints loads the won scene (8).
        Assert.Equal(8, Application.loadedLevel);
    }

    [Fact]
    public void RaceWonPaysTheRewardAndSelectsTheNextMission()
    {
        // EarnedCash 300 plus the starting 100 gives 400 cash. The 42.6 s time is shown as 43.
        PlayerPrefs.SetInt("EarnedCash", 300);
        Picked(3, 1);
        PlayerPrefs.SetFloat("TotalTimeSpent", 42.6f);
        Printed();
        Load(8);
        Assert.Equal("400", Text("Cash"));
        Assert.Equal(400, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal("43", Text("Time"));
        // Winning mission 3 unlocks mission 4, selects it and loads its reward into EarnedCash for
        // the next run.
        Assert.Equal(0, PlayerPrefs.GetInt("Mission4Locked"));
        Assert.Equal(4, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(PlayerPrefs.GetString("Mission4Objective"), Text("NextObjective"));
        Assert.Equal(PlayerPrefs.GetInt("Mission4Reward"), PlayerPrefs.GetInt("EarnedCash"));
        string[] printed = Printed();
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", printed);
        Assert.Contains("[ad] Unity Ads video at unity-game-id", printed);
        // gameClicked 2 opens the second promoted game's link.
        Run("tap MissionWonScriptManager.gameClicked 2");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game.two", Printed());
        Run("tap MissionWonScriptManager.NextMissionButton");
        Assert.Equal(4, Application.loadedLevel);
        PlayerPrefs.SetInt("MissionSelected", 12);
        Load(8);
        // Mission 12 is the last: winning it keeps 12 selected and leaves mission 13 locked.
        Assert.Equal(12, PlayerPrefs.GetInt("MissionSelected"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission13Locked"));
        Run("tap MissionWonScriptManager.ButtonPressed");
        // ButtonPressed on the won screen returns to the main menu (0).
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RaceLostOnTimeOutShowsCashAndTimeThenReplayOrMenu()
    {
        Picked(1, 1);
        Load(4);
        Printed();
        // With MissionTime at 3, the race is still running after 145 frames. Ten more frames pass
        // the limit and load the lost scene (7).
        Run("frames 145");
        Assert.Equal(4, Application.loadedLevel);
        Run("frames 10");
        Assert.Equal(7, Application.loadedLevel);
        // The lost screen shows the unchanged cash of 100 and the 3 s time.
        Assert.Equal("100", Text("Cash"));
        Assert.Equal("3", Text("Time"));
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        Run("tap MissionLostScriptManager.gameClicked 1");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game.one", Printed());
        // Replay reloads the race (4), and Menu goes to scene 0.
        Run("tap MissionLostScriptManager.ReplayButtonPressed");
        Assert.Equal(4, Application.loadedLevel);
        Load(7);
        Run("tap MissionLostScriptManager.MenuButtonPressed");
        Assert.Equal(0, Application.loadedLevel);
    }
}
