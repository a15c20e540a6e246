/*
 * Runs a timed rescue mode, mode 2, that alternates between random landing points and camps while
 * turning this object toward the current target. Update treats a target that has become inactive
 * as reached, then calls GetCampPoint or GetNewLandingPoint to activate the next one. Each
 * completed delivery updates the stop counter, cash and patient totals in PlayerPrefs. A countdown
 * loads the win or lose scene when it expires, and reaching the required stop count also wins. In
 * any other mode the child mesh is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class LookAtTargetController : MonoBehaviour
{

    public Text timer;

    /// <summary>
    /// Seconds remaining on the countdown, set by getTime and decremented only while timerOn is
    /// set.
    /// </summary>
    float timeLeft;

    public bool smooth = true;
    public float damping = 6;

    int patientsSaved;
    int totalPatientsSaved;


    int currentLandingPoint;
    public GameObject[] landingPoints;

    int currentCampPoint;
    public GameObject[] camps;

    public Transform Target;

    bool timerOn;

    bool headingToLandingPoint = true;

    /// <summary>
    /// Starts true and is cleared by the first GetNewLandingPoint, so expiry before any delivery
    /// loses and expiry afterwards wins.
    /// </summary>
    bool missionFailed = true;

    public bool GameStarted;

    int modeSelected;

    int totalRescuePoints;

    /// <summary>
    /// Completed camp deliveries; the win check compares it with totalRescuePoints.
    /// </summary>
    int counter;

    int earnedCash;

    public GameObject patientMessage;
    public GameObject slider;
    public GameObject patientMessage1;

    public Text checkpointCounter;

    // Use this for initialization
    void Start()
    {
        // The key is built from the selected level, e.g. level 3 reads Mission3Stops; a missing
        // key gives 0, which makes the first Update report a win.
        totalRescuePoints = PlayerPrefs.GetInt("Mission" + PlayerPrefs.GetInt("levelSelected") + "Stops");
        Debug.Log(totalRescuePoints);

        modeSelected = PlayerPrefs.GetInt("ModeSelected");

        if (modeSelected == 2)
        {
            // Integer Random.Range excludes its maximum, so indices run from 0 to 11 and
            // landingPoints needs at least 12 entries.
            currentLandingPoint = Random.Range(0, 12);
            landingPoints[currentLandingPoint].gameObject.SetActive(true);
            Target = landingPoints[currentLandingPoint].transform;
        }

        else
        {
            gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
            return;
        }

    }

    void Update()
    {

        checkpointCounter.text = "" + counter + " / " + totalRescuePoints;

        if (modeSelected == 2)
        {
            // Disabling the component stops further Updates, so WinGame starts only once; the
            // already-started coroutine still runs.
            if (counter == totalRescuePoints)
            {
                slider.gameObject.SetActive(false);
                StartCoroutine(WinGame());
                enabled = false;
            }
            else
            {
                if (Target != null)
                {
                    if (smooth)
                    {
                        // Look at and dampen the rotation
                        Quaternion rotation = Quaternion.LookRotation(transform.position - Target.position);
                        // The direction runs from the target to this object, so forward points
                        // away from it; with damping 6 at about 0.016 s per frame, each frame
                        // closes roughly a tenth of the remaining turn.
                        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                    }
                    else
                    {
                        // Just lookat
                        transform.LookAt(Target);
                    }
                }

                // headingToLandingPoint alternates between phases: true heads to a landing point,
                // false heads to a camp. A point that has become inactive counts as reached.
                if (!landingPoints[currentLandingPoint].gameObject.activeInHierarchy && headingToLandingPoint == true)
                {
                    GetCampPoint();
                }

                if (!camps[currentCampPoint].gameObject.activeInHierarchy && headingToLandingPoint == false)
                {
                    GetNewLandingPoint();
                }

                // getTime clears GameStarted, so each time the flag is set the countdown is reset
                // once.
                if (GameStarted == true)
                {
                    getTime();
                }


                if (timerOn == true)
                {
                    timeLeft -= Time.deltaTime;
                    timer.text = "" + Mathf.RoundToInt(timeLeft) + " seconds";

                    // The same expiry wins or loses depending on whether any delivery has been
                    // made.
                    if (timeLeft < 0 && missionFailed == true)
                    {
                        timer.gameObject.SetActive(false);
                        slider.gameObject.SetActive(false);
                        StartCoroutine(LoseGame());
                        timerOn = false;
                    }
                    else if (timeLeft < 0 && missionFailed == false)
                    {
                        timer.gameObject.SetActive(false);
                        slider.gameObject.SetActive(false);
                        StartCoroutine(WinGame());
                        timerOn = false;
                    }
                }

            }
        }

        else
        {
            gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
            return;
        }
    }

    /// <summary>
    /// Each call adds one stop, 50 cash and 1 to 3 patients. The EarnedCash and PatientsSaved keys
    /// are overwritten with this session's totals, not added to.
    /// </summary>
    public void GetNewLandingPoint()
    {
        counter += 1;
        patientMessage1.gameObject.SetActive(true);
        slider.gameObject.SetActive(false);
        StartCoroutine(Wait1());

        earnedCash += 50;
        PlayerPrefs.SetInt("EarnedCash", earnedCash);
        PlayerPrefs.Save();
        currentLandingPoint = Random.Range(0, 12);
        landingPoints[currentLandingPoint].gameObject.SetActive(true);
        headingToLandingPoint = true;
        missionFailed = false;

        // Integer Random.Range gives 1, 2 or 3.
        patientsSaved = Random.Range(1, 4);
        totalPatientsSaved += patientsSaved;
        PlayerPrefs.SetInt("PatientsSaved", totalPatientsSaved);
        PlayerPrefs.Save();

        Target = landingPoints[currentLandingPoint].transform;

    }

    public void GetCampPoint()
    {
        // This picks index 0 or 1, so camps needs at least two entries.
        currentCampPoint = Random.Range(0, 2);
        patientMessage.gameObject.SetActive(true);
        slider.gameObject.SetActive(false);
        StartCoroutine(Wait());
        camps[currentCampPoint].gameObject.SetActive(true);
        timerOn = true;
        timer.gameObject.SetActive(true);
        headingToLandingPoint = false;
        Target = camps[currentCampPoint].transform;
    }

    public void getTime()
    {
        // Integer overload, so the countdown starts at a whole number of seconds from 50 to 79.
        timeLeft = Random.Range(50, 80);
        GameStarted = false;
    }


    /// <summary>
    /// After a 4-second delay, loads the scene at build index 7.
    /// </summary>
    IEnumerator WinGame()
    {
        yield return new WaitForSeconds(4.0f);
        Application.LoadLevel(7);
    }

    IEnumerator LoseGame()
    {
        yield return new WaitForSeconds(4.0f);
        Application.LoadLevel(8);
    }


    /// <summary>
    /// After 4 seconds, this restores the slider and hides the message shown by GetCampPoint; Wait1
    /// does the same for GetNewLandingPoint's message.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(4.0f);
        slider.gameObject.SetActive(true);
        patientMessage.gameObject.SetActive(false);
    }


    IEnumerator Wait1()
    {
        yield return new WaitForSeconds(4.0f);
        slider.gameObject.SetActive(true);
        patientMessage1.gameObject.SetActive(false);
    }
}
