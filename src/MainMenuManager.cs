/*
 * Drives the main menu. Escape opens the quit confirmation in PopUpManager. Each button plays the
 * click sound, then either loads scene 1 or 9 or asks AdsInappManager for its more-apps or rate-us
 * page.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // GetKeyDown is true only in the frame the key goes down, so holding Escape opens the
        // popup once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();
        }
	}

    public void PlayPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        Application.LoadLevel(1);

        // The back and main menu buttons of later screens show the cross-promotion icon again.
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
    }

    public void MoreGamesPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
    }

    public void RateUsPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showRateUs();
    }

    public void StoreButtonPressed()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        Application.LoadLevel(9);
    }
}
