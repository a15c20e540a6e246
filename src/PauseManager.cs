/*
 * Runs the in-game pause menu and a camera toggle. Pausing freezes game time through
 * Time.timeScale and asks the ads manager for an interstitial and a video ad. Resume restores
 * time, while replay and main menu re-enable the music that ThrottleControl paused and then load
 * another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseManager : MonoBehaviour {

  public Image PauseMenu;
  public Camera mainCamera;
  public Camera topCamera;
  public Camera mainCamera1;
  public Camera topCamera1;
  private int cameraView1;
  private int cameraView;

  private void Start()
  {
    cameraView = 1;
    cameraView1 = 1;
  }
	// Update is called once per frame
	void Update ()
  {
    // Escape also fires for the Android back button, so that button pauses too.
    if(Input.GetKeyDown(KeyCode.Escape))
    {
      PauseClicked();
     
    }
  }

  public void PauseClicked()
  {
    PauseMenu.gameObject.SetActive(true);
    // A scale of 0 stops physics and deltaTime-driven updates, including the countdown in
    // TimeScoreManager.
    Time.timeScale = 0f;
    GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
  }

  public void ResumeClicked()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    PauseMenu.gameObject.SetActive(false);
    Time.timeScale = 1f;
  }
  public void ReplayClicked()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    // ThrottleControl paused the music when play began, so it is re-enabled here before the scene
    // changes.
    GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
    Application.LoadLevel(5);
    
  }
  public void MainMenuClicked()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
    GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
    Application.LoadLevel(0);
  }
  /// <summary>
  /// Each pair toggles independently between its main (1) and top (2) camera; cameraView and
  /// cameraView1 start at 1, so the first click shows both top cameras.
  /// </summary>
  public void cameraClicked()
  {
    if (cameraView == 1)
    {
      cameraView = 2;
      topCamera.gameObject.SetActive(true);
      mainCamera.gameObject.SetActive(false);
    }
    else
    {
      cameraView = 1;
      topCamera.gameObject.SetActive(false);
      mainCamera.gameObject.SetActive(true);
    }
    // The second pair flips in the same call, so both views switch together.
    if( cameraView1 == 1)
    {
      cameraView1 = 2;
      topCamera1.gameObject.SetActive(true);
      mainCamera1.gameObject.SetActive(false);
    }
    else
    {
      cameraView1 = 1;
      topCamera1.gameObject.SetActive(false);
      mainCamera1.gameObject.SetActive(true);
    }
  }
}
