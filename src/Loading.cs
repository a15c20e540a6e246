/*
 * Polls each frame until scene 6 is fully streamed, then resets Time.timeScale to 1 and loads it.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
    void Update()
    {
        if (Application.GetStreamProgressForLevel(6) == 1)
        {
            Time.timeScale = 1;
            Application.LoadLevel(6);
        }
    }
}
