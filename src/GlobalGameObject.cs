/*
 * Writes default saved game data on first launch and changes the player's cash with a sound, from
 * one instance kept across scenes. Awake keeps the first instance and destroys later copies. Start
 * writes all default PlayerPrefs keys only when the marker key settingsDone339 is missing, so
 * later launches keep saved progress. addBucks and removeBucks play a cash sound through
 * SoundManager, put its click sound back, and then read, change and save CurrentCash.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour
{

    /// <summary>
    /// Put back into SoundManager.soundToPlay after each cash sound, so later playSound calls from
    /// buttons play the click again.
    /// </summary>
    public AudioClip clickSound;
    public AudioClip bucksSpentAudio;
    public AudioClip bucksAddedAudio;

    /// <summary>
    /// Static, so all copies in every scene compare against the same kept instance.
    /// </summary>
    private static GlobalGameObject instance = null;



    void Awake()
    {
        // A copy from a scene that loads later is destroyed at once, so only the first instance
        // survives across scenes.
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
        // Only whether the key exists is checked, and the 2000 stored in it is never read. If the
        // key is deleted, the next launch rewrites every default below, including cash and
        // unlocks.
        if (PlayerPrefs.HasKey("settingsDone339"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("settingsDone339", 2000);

            // Starting balance. addBucks and removeBucks change it from here.
            PlayerPrefs.SetInt("CurrentCash", 100);

            //Unlock xxx for x amount of cash, using ui buttons

            PlayerPrefs.SetInt("Mission1Locked", 0);
            // In these flags 1 means locked and 0 unlocked, so only mission 1 starts playable and
            // missions 2 to 15 start locked.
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


            // Both helicopters start unlocked.
            PlayerPrefs.SetInt("Heli1Locked", 0);
            PlayerPrefs.SetInt("Heli2Locked", 0);


            // Only one price is stored for helicopters and one for missions, not one per
            // helicopter or per mission.
            PlayerPrefs.SetInt("CashToUnlockHeli", 3500);
            PlayerPrefs.SetInt("CashToUnlockMission", 750);


            //Number of Stations in Mission
            PlayerPrefs.SetInt("Mission1Stops", 1);
            // The stop counts do not rise with the mission number. For example, mission 4 has 5
            // stops and mission 5 has 4.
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

            //Objective and reward of each race mission
            PlayerPrefs.SetString("Mission1Objective", "Fly through the city checkpoints and land on the hospital pad");
            // Each reward is 100 plus 50 times the mission number, so mission 7 pays 100 + 350 =
            // 450. Only missions 1 to 12 get an objective and a reward, so reading them for 13 to
            // 15 returns the PlayerPrefs defaults.
            PlayerPrefs.SetInt("Mission1Reward", 150);
            PlayerPrefs.SetString("Mission2Objective", "Follow the river checkpoints to the harbour pad");
            PlayerPrefs.SetInt("Mission2Reward", 200);
            PlayerPrefs.SetString("Mission3Objective", "Cross the bridge checkpoints and land at the fire station");
            PlayerPrefs.SetInt("Mission3Reward", 250);
            PlayerPrefs.SetString("Mission4Objective", "Weave between the towers and land on the rooftop pad");
            PlayerPrefs.SetInt("Mission4Reward", 300);
            PlayerPrefs.SetString("Mission5Objective", "Fly the coast checkpoints to the lighthouse pad");
            PlayerPrefs.SetInt("Mission5Reward", 350);
            PlayerPrefs.SetString("Mission6Objective", "Thread the valley checkpoints and land at the camp");
            PlayerPrefs.SetInt("Mission6Reward", 400);
            PlayerPrefs.SetString("Mission7Objective", "Climb the mountain checkpoints to the summit pad");
            PlayerPrefs.SetInt("Mission7Reward", 450);
            PlayerPrefs.SetString("Mission8Objective", "Race the storm through the forest checkpoints");
            PlayerPrefs.SetInt("Mission8Reward", 500);
            PlayerPrefs.SetString("Mission9Objective", "Fly the night route over the city to the hospital pad");
            PlayerPrefs.SetInt("Mission9Reward", 550);
            PlayerPrefs.SetString("Mission10Objective", "Follow the highway checkpoints to the crash site");
            PlayerPrefs.SetInt("Mission10Reward", 600);
            PlayerPrefs.SetString("Mission11Objective", "Cross the islands and land on the ship's pad");
            PlayerPrefs.SetInt("Mission11Reward", 650);
            PlayerPrefs.SetString("Mission12Objective", "Fly every checkpoint of the grand tour and land at base");
            PlayerPrefs.SetInt("Mission12Reward", 700);

            //Seconds to fly each level's course
            PlayerPrefs.SetInt("Level1Time", 100);
            // Each time is 90 plus 10 times the level number, so level 12 gets 90 + 120 = 210
            // seconds. Only 12 levels get a time.
            PlayerPrefs.SetInt("Level2Time", 110);
            PlayerPrefs.SetInt("Level3Time", 120);
            PlayerPrefs.SetInt("Level4Time", 130);
            PlayerPrefs.SetInt("Level5Time", 140);
            PlayerPrefs.SetInt("Level6Time", 150);
            PlayerPrefs.SetInt("Level7Time", 160);
            PlayerPrefs.SetInt("Level8Time", 170);
            PlayerPrefs.SetInt("Level9Time", 180);
            PlayerPrefs.SetInt("Level10Time", 190);
            PlayerPrefs.SetInt("Level11Time", 200);
            PlayerPrefs.SetInt("Level12Time", 210);

            //Helicopter names and stats, from 0 to 1
            PlayerPrefs.SetString("Helicopter1Name", "Rescue Hawk");
            PlayerPrefs.SetFloat("Helicopter1Speed", 0.6f);
            PlayerPrefs.SetFloat("Helicopter1Controls", 0.8f);
            PlayerPrefs.SetFloat("Helicopter1Engine", 0.5f);
            PlayerPrefs.SetString("Helicopter2Name", "Storm Lifter");
            PlayerPrefs.SetFloat("Helicopter2Speed", 0.9f);
            PlayerPrefs.SetFloat("Helicopter2Controls", 0.6f);
            PlayerPrefs.SetFloat("Helicopter2Engine", 0.9f);

            
            // Writes all the keys set above to disk now rather than waiting for the application to
            // quit.
            PlayerPrefs.Save();

        }

        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        // Clears the shared reference only when the kept instance itself is destroyed.
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Adds without any range check, so a negative amount lowers the balance.
    /// </summary>
    public void addBucks(int amount)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksAddedAudio;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // Resets the clip after playSound so the next button press plays the click, not the cash
        // sound.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
        // GetInt returns 0 when CurrentCash is missing, so the sum starts from zero in that case.
        int tempValue = PlayerPrefs.GetInt("CurrentCash");
         tempValue = tempValue + amount;
         PlayerPrefs.SetInt("CurrentCash", tempValue);
		 PlayerPrefs.Save ();
    }

    

    /// <summary>
    /// No lower bound is applied. With 100 cash, removeBucks(750) stores -650, so callers must
    /// check the balance first.
    /// </summary>
    public void removeBucks(int amount)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksSpentAudio;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;


        int tempValue = PlayerPrefs.GetInt("CurrentCash");
        tempValue = tempValue - amount;
        PlayerPrefs.SetInt("CurrentCash", tempValue);
		PlayerPrefs.Save ();
    }
}
