/*
 * Shows the stored cash total on load and, when ModeSelected is 1, asks AdsInappManager for an
 * interstitial. A control button stores its number under ControlsSelected and moves on to scene 5,
 * the back button returns to scene 3, and the game buttons open store pages. Every button plays
 * the SoundManager click first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsSelectedManager : MonoBehaviour {

    public Text playerCash;

    // Use this for initialization
    void Start () 
    {
        // PlayerPrefs.GetInt returns 0 when CurrentCash was never stored, so a new player sees 0.
        playerCash.text =""+ PlayerPrefs.GetInt ("CurrentCash");

		if (PlayerPrefs.GetInt ("ModeSelected") == 1)
        {
            GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void ControlsClicked(int num)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        PlayerPrefs.SetInt ("ControlsSelected", num);
        // Saving before LoadLevel puts the choice on disk before the scene changes.
        PlayerPrefs.Save ();

        Application.LoadLevel (5);
    }

    public void BackClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        Application.LoadLevel (3);
    }

    public void GameClicked(int number)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        string url = string.Empty;
        
        // Numbers 1 to 6 each pick a store address; any other number leaves url as string.Empty,
        // and that is what OpenURL receives.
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
