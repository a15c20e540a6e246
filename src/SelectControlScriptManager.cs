/*
 * Lets the player choose between two control schemes, touch (1) and accelerometer (2), shown with
 * a sprite and a label. Next and Previous only change the index; Update redraws the image, label
 * and arrows every frame. ButtonPressed saves the choice as ControlsSelected and loads scene 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectControlScriptManager : MonoBehaviour {

  public GameObject backarrow;
  public GameObject forwardarrow;
  public Text currentCash;
  public Sprite sprite1;
  public Sprite sprite2;
  public Text controlText;
  public Image controlsImage;
  private int currentControls;


  void Start()
  {
    currentControls = 1;
    // The cash is shown once at start and is not refreshed later.
    currentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");
  }
  void Update()
  {
    // Arrows are hidden at the ends, so currentControls normally stays within 1 to 2 and is not
    // clamped in Next or Previous.
    if(currentControls == 1)
    {
      controlsImage.sprite = sprite1;
      controlText.text = "Touch";
      backarrow.SetActive(false);
    }
    if (currentControls > 1)
    {
      backarrow.SetActive(true);
    }

    if(currentControls == 2)
    {
      controlsImage.sprite = sprite2;
      controlText.text = "Accelerometer";
      forwardarrow.SetActive(false);
    }
    if (currentControls < 2)
    {
      forwardarrow.SetActive(true);
    }
  }

  public void Next()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    currentControls++;
  }
  public void Previous()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    currentControls--;
  }

  public void ButtonPressed()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    // ThrottleControl reads this value, and a value of 2 there hides the on-screen joystick.
    PlayerPrefs.SetInt("ControlsSelected", currentControls);
    PlayerPrefs.Save();
    Application.LoadLevel(4);
  }

  public void BackButtonPressed()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    Application.LoadLevel(2);
  }
}
