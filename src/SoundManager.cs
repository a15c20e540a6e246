/*
 * Keeps one click-sound player alive across scenes. The menu and pause screens call playSound on
 * button presses.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
  private static SoundManager instance = null;
  public AudioClip soundToPlay;
  private void Awake()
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
    DontDestroyOnLoad(gameObject);
  }

  // Update is called once per frame
  void Update()
  {
  }
  void OnDestroy()
  {
    if (instance == this)
    {
      instance = null;
    }
  }

  public void playSound()
  {
    // Resetting the clip and calling Play restarts it, so a new click cuts off a sound that is
    // still playing.
    GetComponent<AudioSource>().clip = soundToPlay;
    GetComponent<AudioSource>().Play();
  }
}
