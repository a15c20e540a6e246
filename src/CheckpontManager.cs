/*
 * A trigger that, when an object named Helicopter2 or Helicopter3 enters it, sets GameStarted on
 * ArrowPointer1's LookAtTargetController and then deactivates itself.
 */
using UnityEngine;

public class CheckpontManager : MonoBehaviour {

    void Start()
    {

    }
	void Update () {
	}


    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.name);
        if (other.gameObject.name == "Helicopter2" || other.gameObject.name == "Helicopter3") {

            if(!GameObject.Find("ArrowPointer1").GetComponent<LookAtTargetController>().GameStarted)
            {
                GameObject.Find("ArrowPointer1").GetComponent<LookAtTargetController>().GameStarted = true;
            }
                gameObject.SetActive(false);
         
        }
    }
}
