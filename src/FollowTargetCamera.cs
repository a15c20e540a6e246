/*
 * Each physics step, eases this object toward Target's position and turns it to face Target's
 * heading flattened onto the horizontal plane; without a Target it does nothing.
 */
using UnityEngine;

public class FollowTargetCamera : MonoBehaviour {

	public Transform Target;
	public float PositionFolowForce = 5f;
	public float RotationFolowForce = 5f;


	void Start () {


	
	}
	

    void FixedUpdate()
    {
        if (!Target)
            return;

        Vector3 myForward = Vector3.forward;
        Vector3 targetForward = Target.rotation * Vector3.forward;
        targetForward.y = 0;
        // A target facing straight up or down leaves a zero-length flattened vector, so
        // Vector3.forward is kept then instead of dividing by zero.
        if (targetForward.magnitude > 0)
            myForward = targetForward / targetForward.magnitude;

        transform.position = Vector3.Lerp(transform.position, Target.position, PositionFolowForce * Time.deltaTime);

        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(myForward), RotationFolowForce * Time.deltaTime);
    }
}
