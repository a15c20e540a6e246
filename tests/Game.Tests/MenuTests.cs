/*
 * Drives the menu scenes through the GameTest helpers: Run sends scripted taps and keys, Load
 * opens a scene by index, and the tests then read PlayerPrefs, Application.loadedLevel, object
 * activity, text and printed log lines. The indexes used here run main menu 0, mode select 1,
 * mission select 2, helicopter select 3, controls 4, loading 5, flight 6 and store 9. Each test
 * checks one screen's buttons and where they lead. Prices are checked only through the cash left
 * before and after a purchase.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuButtonsAndEscape()
    {
        // Its result is dropped, so the indexes checked below count from the taps that follow.
        Printed();
        // Escape on the main menu is expected to open the popup canvas with an Alert heading,
        // which is checked after the two link lines.
        Run("tap MainMenuManager.MoreGamesPressed", "tap MainMenuManager.RateUsPressed", "key escape");
        string[] printed = Printed();
        // Indexes 1 and 3 are read because each tap prints a click sound line first and then its
        // link line.
        Assert.Equal("[url] https://play.google.com/store/apps/developer?id=Example+Studio+B", printed[1]);
        Assert.Equal("[url] market://details?id=com.example.helicopterrescue", printed[3]);
        Assert.True(Active("PopUpCanvas"));
        Assert.Equal("Alert", Text("Heading"));
        Run("tap MainMenuManager.StoreButtonPressed");
        Assert.Equal(9, Application.loadedLevel);
        // Restarting with a null file puts the game back on the main menu after the store scene,
        // so PlayPressed below can be tapped there.
        Host.Start(null);
        Printed();
        Run("tap MainMenuManager.PlayPressed");
        // The [..3] slice checks only the first three lines, so lines the mode scene prints on
        // load, such as the ad line, are left out.
        Assert.Equal(new[] { "[sound] click", "[CrossPromotion] icon hidden", "[scene 1] SelectMode" }, Printed()[..3]);
    }

    [Fact]
    public void MessagePopupClosesOnOkAndQuitPopupAsksYesOrNo()
    {
        PopUpManager popup = Find<PopUpManager>("PopupManager");
        // DisplayPopUp shows the one-button message form, with OK shown and Yes hidden.
        popup.DisplayPopUp();
        Assert.True(Active("OKButton"));
        Assert.False(Active("YesButton"));
        Run("tap PopUpManager.OKPressed");
        Assert.False(Active("PopUpCanvas"));
        // The quit form swaps the buttons: Yes and No are shown, OK is hidden, and the quit
        // question is set as the message.
        popup.displayApplicationQuitPopup();
        Assert.Equal("Are you sure you want to quit this game?", Text("Message"));
        Assert.True(Active("YesButton") && Active("NoButton"));
        Assert.False(Active("OKButton"));
        bool quit = false;
        // The flag records that quitGame raised Application.quitting.
        Application.quitting += () => quit = true;
        Run("tap PopUpManager.quitGame");
        Assert.True(quit);
    }

    [Fact]
    public void ModeSelectSavesTheModeAndGoesOnByIt()
    {
        Run("tap MainMenuManager.PlayPressed");
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        // Mode 1 skips mission select and goes to helicopter select (3), and the choice is saved
        // under ModeSelected for later screens.
        Run("tap SelectModeManager.ModeClicked 1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelected"));
        Load(1);
        // Mode 2 goes to mission select (2) instead.
        Run("tap SelectModeManager.ModeClicked 2");
        Assert.Equal(2, Application.loadedLevel);
        Load(1);
        Printed();
        // GameClicked 3 opens an outside store link and BackClicked returns to scene 0, with a
        // click sound before each.
        Run("tap SelectModeManager.GameClicked 3", "tap SelectModeManager.BackClicked");
        Assert.Equal(new[] { "[sound] click", "[url] https://play.google.com/store/apps/details?id=com.example.helicopter",
            "[sound] click", "[CrossPromotion] icon shown", "[scene 0] MainMenu" }, Printed()[..5]);
    }

    [Fact]
    public void MissionSelectOpensUnlockedMissionsAndSellsLockedOnes()
    {
        Load(2);
        // With default progress, mission 1 is open and mission 2 is locked.
        Assert.False(Active("Mission1Lock"));
        Assert.True(Active("Mission2Lock"));
        Run("tap SelectMissionManager.MissionClicked 1");
        Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
        Assert.Equal(3, Application.loadedLevel);

        Load(2);
        // 749 is one short: the paid unlock below takes 1000 down to 250, so mission 2 costs 750.
        PlayerPrefs.SetInt("CurrentCash", 749);
        Run("tap SelectMissionManager.MissionClicked 2");
        Assert.Equal("Sorry", Text("Heading"));
        // A refused purchase shows the Sorry popup and stays on scene 2.
        Assert.Equal(2, Application.loadedLevel);
        PlayerPrefs.SetInt("CurrentCash", 1000);
        Printed();
        Run("tap SelectMissionManager.MissionClicked 2");
        Assert.Equal(250, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission2Locked"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelSelected"));
        // There is no slice here, so the unlock must print exactly a click, the bucks-spent sound
        // and the helicopter scene line.
        Assert.Equal(new[] { "[sound] click", "[sound] bucksSpent", "[scene 3] SelectHelicopter" }, Printed());
        Load(2);
        Run("tap SelectMissionManager.BackClicked");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void HelicopterSelectPicksOrSellsAndGoesBackByMode()
    {
        PlayerPrefs.SetInt("Heli2Locked", 1);
        // 3499 is one short: the paid unlock at 5000 leaves 1500, so helicopter 2 costs 3500.
        PlayerPrefs.SetInt("CurrentCash", 3499);
        Load(3);
        Assert.True(Active("Heli2Lock"));
        Run("tap SelectHelicopterManager.HeliButtonPressed 2");
        Assert.Contains("[dialog] Sorry: You have not enough bucks to unlock this item!", Printed());
        PlayerPrefs.SetInt("CurrentCash", 5000);
        Run("tap SelectHelicopterManager.HeliButtonPressed 2");
        Assert.Equal(1500, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Heli2Locked"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedHelicopter"));
        // Buying also selects the helicopter and goes straight on to controls (4).
        Assert.Equal(4, Application.loadedLevel);

        Load(3);
        Assert.False(Active("Heli2Lock"));
        Run("tap SelectHelicopterManager.HeliButtonPressed 1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedHelicopter"));
        // Back from helicopter select follows ModeSelected: mode 2 returns to mission select (2)
        // and mode 1 to mode select (1).
        PlayerPrefs.SetInt("ModeSelected", 2);
        Load(3);
        Run("tap SelectHelicopterManager.BackClicked");
        Assert.Equal(2, Application.loadedLevel);
        PlayerPrefs.SetInt("ModeSelected", 1);
        Load(3);
        Run("tap SelectHelicopterManager.BackClicked");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ControlsSelectSavesTheChoiceUnderTheNameTheFlightReads()
    {
        PlayerPrefs.SetInt("ModeSelected", 1);
        PlayerPrefs.SetInt("SelectedHelicopter", 1);
        Printed();
        Load(4);
        // Cash shows the first-launch amount of 100.
        Assert.Equal("100", Text("Cash"));
        // The ad line is printed when controls load in mode 1 but not in mode 2.
        Assert.Contains("[ad] Chartboost interstitial at Level Complete", Printed());
        PlayerPrefs.SetInt("ModeSelected", 2);
        Load(4);
        Assert.DoesNotContain(Printed(), line => line.StartsWith("[ad]"));
        Run("tap ControlsSelectedManager.ControlsClicked 2");
        Assert.Equal(2, PlayerPrefs.GetInt("ControlsSelected"));
        Assert.Contains("[scene 5] Loading", Printed());
        Load(4);
        Run("tap ControlsSelectedManager.BackClicked");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LoadingStartsTheFlightWithTimeRunning()
    {
        PlayerPrefs.SetInt("SelectedHelicopter", 1);
        // Time is frozen first, so the final check shows that Loading sets timeScale back to 1
        // before the flight scene (6) opens.
        Time.timeScale = 0;
        Load(5);
        Assert.Equal(6, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }
}
