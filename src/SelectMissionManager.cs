/*
 * Shows which of missions 1 to 15 are locked and starts the chosen one. Start toggles one overlay
 * per mission from its "Mission{n}Locked" flag. MissionClicked unlocks a locked mission for
 * CashToUnlockMission through GlobalGameObject.removeBucks, or shows a PopUpManager message when
 * cash is short, or stores levelSelected and loads scene 3. MissionWonManager clears the next
 * mission's flag, so winning a mission also unlocks the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMissionManager : MonoBehaviour 
{
    /// <summary>
    /// Index n-1 belongs to mission n, so the array needs at least 15 entries or Start throws.
    /// </summary>
    public GameObject[] missionStatus;

    public Text playerCash;

    // Use this for initialization
    void Start () 
    {
        playerCash.text = ""+PlayerPrefs.GetInt("CurrentCash");

        for(int i=1; i<=15; i++)
        {
            // Any nonzero flag shows the overlay here, while MissionClicked treats only exactly 1
            // as locked.
            if(PlayerPrefs.GetInt("Mission" + i + "Locked") == 0)
            {
                missionStatus[i-1].gameObject.SetActive(false);
            }
            else
            {
                missionStatus[i-1].gameObject.SetActive(true);
            }
        }

	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void MissionClicked(int num)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        if(PlayerPrefs.GetInt("Mission" + num + "Locked") == 1)
        {
            if(PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("CashToUnlockMission"))
            {
                PlayerPrefs.SetInt("Mission" + num + "Locked",0);

                GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("CashToUnlockMission"));

                playerCash.text = ""+PlayerPrefs.GetInt("CurrentCash");

                PlayerPrefs.Save();

                missionStatus[num-1].gameObject.SetActive(false);

                PlayerPrefs.SetInt("levelSelected",num);
                PlayerPrefs.Save();

                Application.LoadLevel(3);
            }
            else
            {
                // DisplayPopUp resets the buttons and opens the canvas, and then the heading and
                // message are filled in; each line looks up PopupManager again by name.
                GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
                GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Sorry";
                GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "Please unlock this level first by playing the previous levels";
            }
        }
        else
        {
            PlayerPrefs.SetInt("levelSelected",num);
            PlayerPrefs.Save();

            Application.LoadLevel(3);
        }
    }

    public void BackClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        Application.LoadLevel(1);
    }
}
