/*
 * Lets the player pick a mode and stores it under ModeSelected, which ControlsSelectedManager and
 * SelectHelicopterManager read later. Start shows the cash total and requests an interstitial each
 * time the screen loads. Mode 1 continues to scene 3 and any other mode to scene 2. Back restores
 * the cross-promotion icon and returns to scene 0, and the game buttons open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectModeManager : MonoBehaviour
{
    public Text playerCash;

    // Use this for initialization
    void Start()
    {

        playerCash.text = "" + PlayerPrefs.GetInt("CurrentCash");

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ModeClicked(int num)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Saved before the scene change so the following screens read the new mode.
        PlayerPrefs.SetInt("ModeSelected", num);
        PlayerPrefs.Save();

        if (num == 1)
        {
             Application.LoadLevel(3);
        }
        else
        {
           Application.LoadLevel(2);
        }
    }

    public void BackClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Restores the icon hidden by MainMenuManager.PlayPressed before the menu scene loads.
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        Application.LoadLevel(0);
    }

     public void GameClicked(int number)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        string url = string.Empty;
        
        // 1 to 6 select an address; any other number passes string.Empty to OpenURL.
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
