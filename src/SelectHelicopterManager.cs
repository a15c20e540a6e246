/*
 * Lets the player pick a helicopter, buying it first if its lock flag is 1. A purchase needs
 * CurrentCash of at least CashToUnlockHeli. It clears the flag, deducts the price through
 * GlobalGameObject.removeBucks, refreshes the cash label and stores SelectedHelicopter before
 * loading scene 4. Back returns to scene 2 or 1 depending on ModeSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectHelicopterManager : MonoBehaviour 
{
    public GameObject lockStatus;
    public Text lockMessage;

    public Text playerCash;
    // Use this for initialization
    void Start () 
    {
        playerCash.text = ""+PlayerPrefs.GetInt("CurrentCash");

        // Only Heli2Locked drives the single lockStatus overlay and lockMessage, whatever num the
        // buttons pass.
        if(PlayerPrefs.GetInt("Heli2Locked") == 1)
        {
            lockStatus.gameObject.SetActive(true);
            lockMessage.text = "Purchase for 3500 bucks";
        }
        else
        {
            lockStatus.gameObject.SetActive(false);
            lockMessage.text = "Available";
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void HeliButtonPressed(int num)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // A missing key reads as 0, so a helicopter with no stored flag is treated as owned and is
        // selected at once.
        if(PlayerPrefs.GetInt("Heli" + num + "Locked") == 1)
        {
            // Example: with 4000 cash and a stored price of 3500 the purchase goes through; with
            // 3000 it calls AndroidMessage.Create and stays on this screen.
            if(PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("CashToUnlockHeli"))
            {
                PlayerPrefs.SetInt("Heli" + num + "Locked",0);

                GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("CashToUnlockHeli"));

                playerCash.text = ""+PlayerPrefs.GetInt("CurrentCash");

                PlayerPrefs.Save();

                lockMessage.text = "AVAILABLE";
                lockStatus.gameObject.SetActive(false);

                PlayerPrefs.SetInt("SelectedHelicopter",num);
                PlayerPrefs.Save();

                Application.LoadLevel(4);
            }
            else
            {
                AndroidMessage.Create("Sorry","You have not enough bucks to unlock this item!");
            }
        }
        else
        {
            PlayerPrefs.SetInt("SelectedHelicopter",num);
            PlayerPrefs.Save();

            Application.LoadLevel(4);
        }
    }

    public void BackClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Mode 2 goes back to scene 2; mode 1 or any other value goes to scene 1.
        if (PlayerPrefs.GetInt("ModeSelected") == 2)
        {
            Application.LoadLevel(2);
        }
        else
        {
            Application.LoadLevel(1);
        }
    }
}
