/*
 * Activates the chosen helicopter for play and turns a throttle slider into engine-force changes
 * each frame. On start it pauses the music and hides the CNJoystick object when accelerometer
 * controls were chosen. It then enables listHelicopter[SelectedHelicopter - 1].
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrottleControl : MonoBehaviour {

	private GameObject helicopter;
	public GameObject[] listHelicopter;
  public Slider slider;
	private int selectedHelicopter;
  private int controlsSelected;
	
	void Start()
	{
    GameObject.Find("MusicManager").GetComponent<MusicManager>().pauseMusic();
    controlsSelected = PlayerPrefs.GetInt("ControlsSelected");
    if(controlsSelected == 2)
    {
      GameObject.Find("CNJoystick").SetActive(false);
    }
		selectedHelicopter = PlayerPrefs.GetInt ("SelectedHelicopter");
		// Expects SelectedHelicopter to be at least 1, as the helicopter picker stores it.
		helicopter = listHelicopter[selectedHelicopter - 1];
		helicopter.SetActive (true);
	}


	// Update is called once per frame
	void Update () {
		
		if(helicopter)
		{
			if(helicopter.GetComponent<HelicopterController>())
			{
        // These bands apply once per frame. At 0.8 the force gains 0.1; at 0.6 it gains 0.008; at
        // 0.45 or exactly 0.5 it loses 0.008; at 0.2 it loses 0.3.
        if (slider.value >= 0.775f)
        {
          helicopter.GetComponent<HelicopterController>().EngineForce += 0.1f;
        }
        else if (slider.value > 0.5f)
        {
          helicopter.GetComponent<HelicopterController>().EngineForce += 0.008f;
        }
        else if (slider.value >= 0.4f && slider.value <= 0.5f)
        {
          helicopter.GetComponent<HelicopterController>().EngineForce -= 0.008f;
        }
        else if (slider.value < 0.4f)
        {
          helicopter.GetComponent<HelicopterController>().EngineForce -= 0.3f;
        }
        
      }
      else
        return;
		}
	}
}
