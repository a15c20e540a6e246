/*
 * Runs a mission picker that steps an index from 1 to 12 and shows each mission's objective,
 * reward and lock state from PlayerPrefs. Next and Previous move the index and refresh the lock
 * labels, and Update redraws the text and arrows every frame. ButtonPressed either buys the unlock
 * with saved cash or stores the mission's reward, time and number for play; TimeScoreManager later
 * reads MissionTime and MissionSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSelectScriptManager : MonoBehaviour {

	public Text lockStatus;
	public Text nextLockedButton;
	public Text MissionObjective;
	public Text Reward;
	
  public Text CurrentCash;

  /// <summary>
  /// 1-based and built into PlayerPrefs keys, e.g. 3 reads "Mission3Objective", "Mission3Reward"
  /// and "mission3Locked".
  /// </summary>
  private int currentMission;
  public GameObject forwardArrow;
  public GameObject backArrow;

  void Start()
  {
    lockStatus.gameObject.SetActive(false);
		currentMission = 1;
    // The tag lookups replace any arrows assigned in the Inspector.
    forwardArrow = GameObject.FindGameObjectWithTag("forward arrow");
    backArrow = GameObject.FindGameObjectWithTag("back arrow");
  }

	void Update()
	{
		// These values are read every frame, so values saved elsewhere appear without a refresh
		// call.
		MissionObjective.text = PlayerPrefs.GetString("Mission" + currentMission + "Objective");
		Reward.text = ""+PlayerPrefs.GetInt("Mission" + currentMission + "Reward");
		CurrentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");

    if (currentMission == 1)
    {
      backArrow.SetActive(false);
    }
    if(currentMission > 1)
    {
      backArrow.SetActive(true);
    }

    // 12 is the last mission; the forward arrow hides there so currentMission does not pass it.
    if (currentMission == 12)
    {
      forwardArrow.SetActive(false);
    }
    if (currentMission < 12)
    {
      forwardArrow.SetActive(true);
    }
	}

	public void Next()
	{
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		currentMission++;
    
    // The flag is read for the mission just moved to. A value of 1 means locked; a missing key
    // reads as 0, so that mission shows as open.
    if( PlayerPrefs.GetInt("mission"+currentMission+"Locked") == 1)
		{
      lockStatus.gameObject.SetActive(true);
			nextLockedButton.text = "UNLOCK"; 
		}
		else
		{
			nextLockedButton.text = "NEXT";
			lockStatus.gameObject.SetActive(false);
		}
  }
			
			public void Previous()
			{
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
				currentMission--;
				if( PlayerPrefs.GetInt("mission"+currentMission+"Locked") == 1)
				{
					lockStatus.gameObject.SetActive(true);
					nextLockedButton.text = "UNLOCK";
				}
				else
				{
					nextLockedButton.text = "NEXT";
          lockStatus.gameObject.SetActive(false);
				}
			}
			
			public void ButtonPressed()
			{
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		if(PlayerPrefs.GetInt("mission" + currentMission + "Locked") == 1)
		{
            // A single price stored under CashToUnlockMission applies whichever mission is shown.
            if (PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("CashToUnlockMission"))
            {
              PlayerPrefs.SetInt("mission" + currentMission + "Locked", 0);
              GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("CashToUnlockMission"));
              PlayerPrefs.Save();
              nextLockedButton.text = "NEXT";
              lockStatus.gameObject.SetActive(false);
            }
            else
              AndroidMessage.Create("Sorry", "Sorry! Mission is Locked... Please Complete previous missions to unlock this one.");

		}
		else
		{
				// Hands off to the play scene through PlayerPrefs. The reward becomes EarnedCash
				// and Level{n}Time becomes MissionTime; for example, mission 4 copies
				// "Level4Time".
				PlayerPrefs.SetInt("EarnedCash", PlayerPrefs.GetInt("Mission" + currentMission + "Reward"));
				PlayerPrefs.SetInt("MissionTime" , PlayerPrefs.GetInt("Level" + currentMission + "Time"));
				PlayerPrefs.SetInt("MissionSelected", currentMission);
				PlayerPrefs.Save();
				Application.LoadLevel(2);

			}
		}

    public void BackButtonPressed()
    {
      GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
      Application.LoadLevel(0);
    }
}
