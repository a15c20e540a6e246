/*
 * Keeps one background-music player alive across scene loads and plays the songs array by index,
 * moving on to the next track only when changeMusic is called.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
  private static MusicManager instance = null;
  public AudioClip[] songs;
  public int currentSong;

  private void Awake()
  {
    // A copy that arrives with a reloaded scene destroys itself, so only the first instance keeps
    // playing.
    if(instance)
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
  void Start ()
  {
    DontDestroyOnLoad (gameObject);
  }
  
  // Update is called once per frame
  void Update ()
  {
    if (!GetComponent<AudioSource>().isPlaying)
    {
      // Wraps the index before use, e.g. currentSong 3 with 3 songs becomes 0; a finished track
      // replays the same index.
      currentSong %= songs.Length;
      GetComponent<AudioSource>().clip = songs[currentSong];
      GetComponent<AudioSource>().Play();
    }
  }
  void OnDestroy()
  {
    if(instance == this)
    {
      instance = null;
    }
  }
  public void pauseMusic()
  {
    gameObject.GetComponent<AudioSource>().enabled = false;
  }
  public void resumeMusic()
  {
    gameObject.GetComponent<AudioSource>().enabled = true;
  }
  public void changeMusic()
  {
    GetComponent<AudioSource>().Stop();
    // Advances one track and wraps from the last index back to 0.
    if (currentSong < songs.Length - 1)
      currentSong++;
    else
      currentSong = 0;
    GetComponent<AudioSource>().clip = songs[currentSong];
    GetComponent<AudioSource>().Play();
  }
}
