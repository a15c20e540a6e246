/*
 * Runs a picker for two helicopters. Each frame it loads the current model's name and its speed,
 * control and engine ratings from PlayerPrefs into the text and sliders, and swaps the sprite and
 * arrows. Next and Previous update the lock labels. ButtonPressed either buys the unlock with
 * saved cash or stores SelectedHelicopter, which ThrottleControl and TimeScoreManager use to pick
 * the model, and then loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectHelicopterScriptManager : MonoBehaviour {

  public Text HelicopterName;
  public Text availibility;
  public Text nextLockIndicator;
  public Sprite sprite1;
  public Sprite sprite2;
  public Image controlsImage;
  public GameObject forwardarrow;
  public GameObject backarrow;
  public Text HeliName;
  public Text CurrentCash;
  public Slider speedSlider;
  public Slider controlSlider;
  public Slider engineSlider;
  private int currentHelicopter;

  void Start()
  {
    currentHelicopter = 1;
    CurrentCash.text = "" + PlayerPrefs.GetInt("CurrentCash");
    // The interstitial is shown on entry only when ModeSelected is 2.
    if(PlayerPrefs.GetInt("ModeSelected") == 2)
    {
      GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
  }

  void Update()
  {
    // Keys follow Helicopter{n}..., e.g. model 2 reads "Helicopter2Speed"; a missing key reads as
    // 0.
    speedSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Speed");
    controlSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Controls");
    engineSlider.value = PlayerPrefs.GetFloat("Helicopter" + currentHelicopter + "Engine");
    if (currentHelicopter == 1)
    {
      controlsImage.sprite = sprite1;
      backarrow.SetActive(false);
    }
    if (currentHelicopter > 1)
    {
      backarrow.SetActive(true);
    }

    if (currentHelicopter == 2)
    {
      controlsImage.sprite = sprite2;
      forwardarrow.SetActive(false);
    }
    if (currentHelicopter < 2)
    {
      forwardarrow.SetActive(true);
    }
    HeliName.text = PlayerPrefs.GetString("Helicopter" + currentHelicopter + "Name");
  }

  public void Next()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    currentHelicopter++;
    // Lock flags use the lowercase "heli{n}locked" keys, separate from the Helicopter{n} stats. A
    // value of 1 means locked.
    if (PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1)
    {
      availibility.text = "LOCKED";
      nextLockIndicator.text = "UNLOCK";
    }
    else
    {
      availibility.text = "AVAILABLE";
      nextLockIndicator.text = "NEXT";
    }
  }

  public void Previous()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    currentHelicopter--;
    if(PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1)
    {
      availibility.text = "LOCKED";
      nextLockIndicator.text = "UNLOCK";
    }
    else
    {
      availibility.text = "AVAILABLE";
      nextLockIndicator.text = "NEXT";
    }
  }

  public void ButtonPressed()
  {

    if(PlayerPrefs.GetInt("heli" + currentHelicopter + "locked") == 1)
    {
      // One shared price, CashToUnlockHeli, applies to every model.
      if (PlayerPrefs.GetInt("CurrentCash") >= PlayerPrefs.GetInt("CashToUnlockHeli"))
      {
        // The flag is cleared first, and the Save below writes it out along with the other
        // changes.
        PlayerPrefs.SetInt("heli" + currentHelicopter + "locked", 0);
        GameObject.Find("GlobalGameObject").GetComponent<GlobalGameObject>().removeBucks(PlayerPrefs.GetInt("CashToUnlockHeli"));
        PlayerPrefs.Save();
        availibility.text = "AVAILABLE";
        nextLockIndicator.text = "NEXT";
      }
      else
        AndroidMessage.Create("Sorry", "You have not enough bucks to unlock this item!");
    }
    else
    {
      GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
      // Stored 1-based; the gameplay scripts subtract 1 to index their helicopter arrays.
      PlayerPrefs.SetInt("SelectedHelicopter", currentHelicopter);
      PlayerPrefs.Save();
      Application.LoadLevel(3);
    }
  }

  public void BackButtonPressed()
  {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    Application.LoadLevel(1);
  }
}
