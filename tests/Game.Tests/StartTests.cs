/*
 * Checks start-up and the shared objects. The first launch writes default progress to a fresh
 * prefs file, and later starts read it back. The GlobalGameObject wallet changes CurrentCash and
 * plays a sound each way. The sound and popup managers stay single across scene loads, so one tap
 * prints one click.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstLaunchDefaultsAreWrittenOnceAndLaterStartsKeepProgress()
    {
        // A random temp file gives an empty prefs store, so Host.Start sees a first launch.
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
        Host.Start(file);
        Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission2Locked"));
        PlayerPrefs.SetInt("CurrentCash", 4000);
        PlayerPrefs.SetInt("Mission2Locked", 0);
        PlayerPrefs.Save();

        // This second start uses the same file: the saved values stay, and untouched defaults such
        // as Mission3Locked are still 1.
        Host.Start(file);
        File.Delete(file);
        Assert.Equal(4000, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission2Locked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission3Locked"));
    }

    [Fact]
    public void WalletChangesCashAndPlaysTheBucksSoundsThenTheClickAgain()
    {
        GlobalGameObject wallet = Find<GlobalGameObject>("GlobalGameObject");
        Printed();
        // 100 + 250 = 350, then 350 − 50 = 300.
        wallet.addBucks(250);
        Assert.Equal(350, PlayerPrefs.GetInt("CurrentCash"));
        wallet.removeBucks(50);
        Assert.Equal(300, PlayerPrefs.GetInt("CurrentCash"));
        Run("tap MainMenuManager.StoreButtonPressed");
        Assert.Equal(new[] { "[sound] bucksAdded", "[sound] bucksSpent", "[sound] click", "[scene 9] Store" }, Printed());
    }

    [Fact]
    public void OneClickManagerAcrossLoadsPlaysTheClickOncePerButton()
    {
        Run("tap MainMenuManager.PlayPressed", "tap SelectModeManager.BackClicked");
        Assert.Equal(0, Application.loadedLevel);
        // After going to mode select and back, only one of each manager exists, so the rate tap
        // prints exactly one click.
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        Assert.Single(Object.FindObjectsOfType<PopUpManager>());
        Printed();
        Run("tap MainMenuManager.RateUsPressed");
        string[] printed = Printed();
        Assert.Equal("[sound] click", printed[0]);
        Assert.Single(printed, "[sound] click");
    }
}
