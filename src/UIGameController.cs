/*
 * Stores the most recently awakened instance in the static runtime field and reloads the scene
 * named Main on restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameController : MonoBehaviour {

    public Text EngineForceView;
	public GameObject RestartButton;
	public GameObject InfoButton;
	public GameObject InfoPanel;
	public static UIGameController runtime;

	void Awake () {
		runtime=this;
	}
	void Start () {

	}

	void Update () {

	}

	public void RestartGame(){
		Application.LoadLevel("Main");
	}
}
