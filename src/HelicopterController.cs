using UnityEngine;

/// <summary>
/// Lifts the helicopter by its engine force; ThrottleControl raises or lowers EngineForce every
/// frame from the throttle slider. In the race, landing on the pad after the last checkpoint wins.
/// </summary>
public class HelicopterController : MonoBehaviour
{
    public float EngineForce;

    void FixedUpdate()
    {
        // Positive force climbs and negative force sinks, by EngineForce units per second.
        transform.position = transform.position + Vector3.up * (EngineForce * Time.deltaTime);

        if (UIGameController.runtime)
        {
            UIGameController.runtime.EngineForceView.text = EngineForce.ToString("0.00");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // TimeScoreManager names the landing pad "LandingPad" once every checkpoint is passed.
        if (other.gameObject.name == "LandingPad")
        {
            Application.LoadLevel(8);
        }
    }
}
