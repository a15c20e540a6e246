/*
 * On load, credits a mission's reward and unlocks the following mission. It reads EarnedCash and
 * PatientsSaved from PlayerPrefs, passes EarnedCash to GlobalGameObject.addBucks and clears the
 * lock flag of the mission after levelSelected. It then saves and asks CrossPromotion for an
 * interstitial. The incremented level stays in currentLevel so that NextMissionClicked can make it
 * the selected mission. Replay and main menu work as on the lost screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionWonManager : MonoBehaviour 
{
    public Text playerCash;

    /// <summary>
    /// After Start this holds levelSelected plus one, the mission to play next.
    /// </summary>
    private int currentLevel;
    public Text reward;

    public Text patientsSaved;

	// Use this for initialization
	void Start () 
    {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();

        // The label adds EarnedCash to CurrentCash itself, reading both before addBucks is called
        // below.
        playerCash.text =""+(PlayerPrefs.GetInt("CurrentCash") + PlayerPrefs.GetInt("EarnedCash"));

        currentLevel = PlayerPrefs.GetInt("levelSelected");

        reward.text = "reward: " + PlayerPrefs.GetInt("EarnedCash");

        GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().addBucks(PlayerPrefs.GetInt("EarnedCash"));

        patientsSaved.text = "you saved "+PlayerPrefs.GetInt("PatientsSaved")+" people";

        currentLevel ++;

        // Example: levelSelected 3 gives currentLevel 4 and writes Mission4Locked = 0. After
        // mission 15 the key becomes Mission16Locked, which the mission select loop over 1 to 15
        // never reads.
        PlayerPrefs.SetInt("Mission" + currentLevel + "Locked",0);

        PlayerPrefs.Save();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void NextMissionClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // currentLevel is already the next mission here. After the last mission (15) levelSelected
        // keeps its old value and scene 5 loads that mission again.
        if(currentLevel <= 15)
        {
            PlayerPrefs.SetInt("levelSelected", currentLevel);
            PlayerPrefs.Save(); 
        }

        Application.LoadLevel(5);
    }

    public void ReplayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Replay leaves levelSelected as it was, so the same mission is loaded again.
        Application.LoadLevel(5);
    }

    public void MainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        Application.LoadLevel (0);
    }

    public void GameClicked(int number)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        string url = string.Empty;
        
        if(number == 1)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.policecar";
        }
        else if(number == 2)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.deerhunting";
        }
        else if(number == 3)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.helicopter";
        }
        else if(number == 4)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.sniper";
        }
        else if(number == 5)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.policecar";
        }
        else if(number == 6)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.citybus";
        }
        
        Application.OpenURL (url);
    }
}
