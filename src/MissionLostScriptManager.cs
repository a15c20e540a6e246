using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Lost screen: shows the balance and the rounded time, then asks for an interstitial and a video
/// ad in a row.
/// </summary>
public class MissionLostScriptManager : MonoBehaviour {
    public UnityEngine.UI.Text currentCash;
    float timeSpent;
    public UnityEngine.UI.Text displayTime;

    void Start()
    {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
        currentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");
        timeSpent = PlayerPrefs.GetFloat("TotalTimeSpent");
        // RoundToInt rounds to the nearest whole number, so 42.6 seconds shows as 43.
        displayTime.text = "" + Mathf.RoundToInt(timeSpent);
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();

    }
	
    // Update is called once per frame
	void Update () {
	
	}

    public void MenuButtonPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Application.LoadLevel(0);
    }
    public void ReplayButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // Scene 4 is loaded again with the same MissionSelected, which replays the same mission.
        Application.LoadLevel(4);
    }

    public void gameClicked(int gamenumber)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        string urlString = "";
        if (gamenumber == 1)
        {
            urlString = "https://play.google.com/store/apps/details?id=com.example.game.one";
        }
        else if (gamenumber == 2)
        {
            urlString = "https://play.google.com/store/apps/details?id=com.example.game.two";
        }
        else if (gamenumber == 3)
        {
            urlString = "https://play.google.com/store/apps/details?id=com.example.game.three";
        }

        // On iOS the App Store link replaces the Play link; any other number opens an empty URL.
#if UNITY_IOS
        if (gamenumber == 1)
        {
            urlString = "https://itunes.apple.com/us/app/example-game-one/id000000001?mt=8";
        }
        else if (gamenumber == 2)
        {
            urlString = "https://itunes.apple.com/us/app/example-game-two/id000000002?mt=8";
        }
        else if (gamenumber == 3)
        {
            urlString = "https://itunes.apple.com/us/app/example-game-three/id000000003?mt=8";
        } 
#endif

        Application.OpenURL(urlString);
    }
}
