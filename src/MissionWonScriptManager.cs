using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// Won screen: pays out the reward, unlocks the next mission and makes it the selected one.
/// </summary>
public class MissionWonScriptManager : MonoBehaviour {
    public UnityEngine.UI.Text CurrentCash;
    public UnityEngine.UI.Text Reward;
    int missionReward;
    int tempPlayerCash;
    int playerCash;
    int nextMission;
    float totalTimeSpent;
    public UnityEngine.UI.Text timeSpent;

    public UnityEngine.UI.Text nextMissionObj;
    int missionSelected;

	// Use this for initialization
    void Start()
    {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
        Reward.text = "" + PlayerPrefs.GetInt("EarnedCash");
        missionReward = PlayerPrefs.GetInt("EarnedCash");
        tempPlayerCash = PlayerPrefs.GetInt("CurrentCash");
        // The reward is added in Start, so every load of this scene pays it again; for example,
        // 100 cash with a reward of 250 becomes 350.
        playerCash = missionReward + tempPlayerCash;
        PlayerPrefs.SetInt("CurrentCash", playerCash);
		PlayerPrefs.Save();
        CurrentCash.text = "" + playerCash;

        nextMission = PlayerPrefs.GetInt("MissionSelected");
        // Mission 12 is the last one that moves forward: from 11 you go to 12, while 12 and above
        // stay the same. Missions 13 to 15 are never unlocked here.
        if(nextMission<12)
        {
            nextMission++;
            PlayerPrefs.SetInt("Mission"+nextMission+"Locked",0);
            PlayerPrefs.Save();
        }

        PlayerPrefs.SetInt("MissionSelected", nextMission);
        PlayerPrefs.Save();
        // time

        totalTimeSpent = PlayerPrefs.GetFloat("TotalTimeSpent");
        timeSpent.text = "" + Mathf.RoundToInt(totalTimeSpent);


        missionSelected = PlayerPrefs.GetInt("MissionSelected");
        // The objective text and EarnedCash now come from the new mission, so the next win pays
        // that mission's reward.
        nextMissionObj.text = PlayerPrefs.GetString("Mission"+missionSelected+"Objective");

        // leadbolt admob chart boost
        PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("Mission" + missionSelected + "Reward"));
        PlayerPrefs.Save();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();



    }

    // Update is called once per frame
	void Update () {
	
	}

    public void NextMissionButton()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // Writes the same value Start already saved; scene 4 then loads the next mission.
        PlayerPrefs.SetInt("MissionSelected", nextMission);
        PlayerPrefs.Save();
        Application.LoadLevel(4);
        
    }

    public void ButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Application.LoadLevel(0);
    }

    public void gameClicked(int gamenumber)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        string urlString="";
        if(gamenumber==1)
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
