/*
 * Runs the mission countdown and checkpoint display. It enables the checkpoint group and the
 * helicopter chosen on the menus and counts down from MissionTime. Progress is shown as the
 * group's CheckpointId over its child count.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScoreManager : MonoBehaviour {
	
	public GameObject[] CheckpointsList;
	public GameObject[] HelicopterList;
	public GameObject landingPad;
	public Text timeRemaining;
	public float timer;
	private int selectedMission;
	private int selectedHelicopter;
	private GameObject currentcheckpoint;
  public Text checkpointCount;
  private float TimeSpent;
	// Use this for initialization
	void Start () 
	{

		timeRemaining.text = "" + PlayerPrefs.GetInt("MissionTime");
		timer = PlayerPrefs.GetInt("MissionTime");
		
		selectedMission = PlayerPrefs.GetInt("MissionSelected");
		selectedHelicopter = PlayerPrefs.GetInt("SelectedHelicopter");
		// MissionSelected is 1-based, so mission 1 enables CheckpointsList[0].
		CheckpointsList[selectedMission-1].gameObject.SetActive(true);
		currentcheckpoint = CheckpointsList[selectedMission-1];
		HelicopterList[selectedHelicopter - 1].gameObject.SetActive(true);
	}

	void Update()
	{
    int CPCount = 0;
    // Each direct child of the checkpoint group counts as one checkpoint, and the count is redone
    // every frame.
    foreach (Transform tempTransform in currentcheckpoint.transform)
    {
      CPCount++;
    }

    checkpointCount.text = "" + currentcheckpoint.GetComponent<CheckpointController>().CheckpointId + "/" + CPCount;
    timer -= Time.deltaTime;

    TimeSpent += Time.deltaTime;
		timeRemaining.text = "" + Mathf.RoundToInt(timer);
    // Elapsed time is written and saved every frame.
    PlayerPrefs.SetFloat("TotalTimeSpent", TimeSpent);
    PlayerPrefs.Save();
    // With 5 children, reaching CheckpointId 5 renames the pad to "LandingPad".
    if (currentcheckpoint.GetComponent<CheckpointController>().CheckpointId >= CPCount)
		 { 
		    landingPad.gameObject.name = "LandingPad";
		  }
   
  
		 // Scene 7 loads once the countdown reaches 0, e.g. after about 90 seconds of unpaused
		 // time when MissionTime is 90.
		 if(timer <= 0)
		  Application.LoadLevel(7);
	}
}
