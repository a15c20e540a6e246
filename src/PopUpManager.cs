using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single copy lives across scenes. The message popup and the quit popup share one canvas and
/// differ only in which buttons are active.
/// </summary>
public class PopUpManager : MonoBehaviour 
{
    public Image okButton;
    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;

    public Image appQuitYesButton;
    public Image appQuitNoButton;

    private static PopUpManager instance = null;

    void Awake()
    {
        //If we're the first one to awake, then we are the singleton. The singleton doesn't get destroyed.
        if (instance)
        {
            //If the instance already exists and it's not this then this is a duplicate so destroy it. 
            DestroyImmediate(gameObject);
        }
        else
        {
            
            // Kept across loads so a reloaded scene's copy finds instance set and removes itself.
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start () 
    {
        DontDestroyOnLoad(gameObject);
        // Marked separately so the canvas also survives when it is not under this object.
        DontDestroyOnLoad(popUpCanvas);

        DontDestroyOnLoad(popUpHeadingText);
        DontDestroyOnLoad(popUpMessageText);
    }

    void OnDestroy()
    {
        //If this is the instance destroyed then the static instance should be null.
        if (instance == this)
        {
            instance = null;
        }
    }

    public void DisplayPopUp()
    {
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        // Only OK is shown. Callers set heading and message themselves, otherwise the previous
        // text stays.
        okButton.gameObject.SetActive(true);

        popUpCanvas.gameObject.SetActive(true);
    }

    public void OKPressed()
    {
        popUpCanvas.gameObject.SetActive(false);
    }

    public void displayApplicationQuitPopup()
    {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        // Hides OK so the quit popup can only be answered with yes or no.
        okButton.gameObject.SetActive(false);

        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";

        popUpCanvas.gameObject.SetActive(true);
    }

    public void quitGame()
    {
        // Has no effect when run in the editor.
        Application.Quit();
    }
}
