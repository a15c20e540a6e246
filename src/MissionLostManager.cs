/*
 * Drives a result screen that leaves saved progress untouched. On load it resumes music through
 * MusicManager, asks CrossPromotion for an interstitial and shows the stored cash. Replay reloads
 * scene 5. Main menu restores the cross-promotion icon before loading scene 0, and the game
 * buttons open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionLostManager : MonoBehaviour 
{
    public Text playerCash;

	// Use this for initialization
	void Start () 
    {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();

        playerCash.text =""+PlayerPrefs.GetInt("CurrentCash");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void ReplayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Replay changes no PlayerPrefs, so scene 5 sees the same levelSelected as before.
        Application.LoadLevel(5);    
    }

    public void MainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Pairs with MainMenuManager.PlayPressed, which hides the icon when leaving the menu.
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        Application.LoadLevel (0);
    }

    public void GameClicked(int number)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        string url = string.Empty;
        
        // Same mapping as the other screens' GameClicked: 1 to 6 pick an address, and anything
        // else passes string.Empty to OpenURL.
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
