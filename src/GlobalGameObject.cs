using UnityEngine;

/// <summary>
/// Persistent holder of sounds and cash handling; on the first launch it also writes all saved
/// defaults.
/// </summary>
public class GlobalGameObject : MonoBehaviour
{

    public AudioClip clickSound;
    public AudioClip bucksSpentAudio;
    public AudioClip bucksAddedAudio;

    private static GlobalGameObject instance = null;



    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;

        }

    }

    // Use this for initialization
    void Start()
    {
        // The marker key is written only on first launch, so the defaults below never overwrite
        // progress. Changing its name makes every player get a reset on the next launch.
        if (PlayerPrefs.HasKey("settingsDone339"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("settingsDone339", 2000);

            PlayerPrefs.SetInt("CurrentCash", 100);

            //Unlock xxx for x amount of cash, using ui buttons

            PlayerPrefs.SetInt("Mission1Locked", 0);
            // 1 means locked and 0 means unlocked; only Mission 1 starts open.
            PlayerPrefs.SetInt("Mission2Locked", 1);
            PlayerPrefs.SetInt("Mission3Locked", 1);
            PlayerPrefs.SetInt("Mission4Locked", 1);
            PlayerPrefs.SetInt("Mission5Locked", 1);
            PlayerPrefs.SetInt("Mission6Locked", 1);
            PlayerPrefs.SetInt("Mission7Locked", 1);
            PlayerPrefs.SetInt("Mission8Locked", 1);
            PlayerPrefs.SetInt("Mission9Locked", 1);
            PlayerPrefs.SetInt("Mission10Locked", 1);
            PlayerPrefs.SetInt("Mission11Locked", 1);
            PlayerPrefs.SetInt("Mission12Locked", 1);
            PlayerPrefs.SetInt("Mission13Locked", 1);
            PlayerPrefs.SetInt("Mission14Locked", 1);
            PlayerPrefs.SetInt("Mission15Locked", 1);


            PlayerPrefs.SetInt("Heli1Locked", 0);
            PlayerPrefs.SetInt("Heli2Locked", 0);


            PlayerPrefs.SetInt("CashToUnlockHeli", 3500);
            PlayerPrefs.SetInt("CashToUnlockMission", 750);


            //Number of Stations in Mission
            PlayerPrefs.SetInt("Mission1Stops", 1);
            PlayerPrefs.SetInt("Mission2Stops", 2);
            PlayerPrefs.SetInt("Mission3Stops", 3);
            PlayerPrefs.SetInt("Mission4Stops", 5);
            PlayerPrefs.SetInt("Mission5Stops", 4);
            PlayerPrefs.SetInt("Mission6Stops", 6);
            PlayerPrefs.SetInt("Mission7Stops", 9);
            PlayerPrefs.SetInt("Mission8Stops", 8);
            PlayerPrefs.SetInt("Mission9Stops", 7);
            PlayerPrefs.SetInt("Mission10Stops", 5);
            PlayerPrefs.SetInt("Mission11Stops", 4);
            PlayerPrefs.SetInt("Mission12Stops", 9);
            PlayerPrefs.SetInt("Mission13Stops", 11);
            PlayerPrefs.SetInt("Mission14Stops",10);
            PlayerPrefs.SetInt("Mission15Stops",12);

            
            // Saved at once so that a crash before quitting does not lose the defaults.
            PlayerPrefs.Save();

        }

        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Plays the added-cash sound, then puts the click sound back as the default for later
    /// playSound calls.
    /// </summary>
    public void addBucks(int amount)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksAddedAudio;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
        int tempValue = PlayerPrefs.GetInt("CurrentCash");
         tempValue = tempValue + amount;
         PlayerPrefs.SetInt("CurrentCash", tempValue);
		 PlayerPrefs.Save ();
    }

    

    public void removeBucks(int amount)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksSpentAudio;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;


        int tempValue = PlayerPrefs.GetInt("CurrentCash");
        // Nothing here stops the balance from going below zero; callers have to check the price
        // first.
        tempValue = tempValue - amount;
        PlayerPrefs.SetInt("CurrentCash", tempValue);
		PlayerPrefs.Save ();
    }
}
