using UnityEngine;

/// <summary>
/// Sits on the root of a mission's checkpoints. Its direct children carry Checkpoint and are
/// passed in order: only the next one is switched on, and CheckpointId counts those passed.
/// </summary>
public class CheckpointController : MonoBehaviour
{
    public int CheckpointId;

    void Start()
    {
        int index = 0;
        foreach (Transform child in transform)
        {
            child.GetComponent<Checkpoint>().CheckpointActivated += CheckpointPassed;
            child.gameObject.SetActive(index == CheckpointId);
            index++;
        }
    }

    void CheckpointPassed()
    {
        transform.GetChild(CheckpointId).gameObject.SetActive(false);
        CheckpointId++;
        if (CheckpointId < transform.childCount)
        {
            transform.GetChild(CheckpointId).gameObject.SetActive(true);
        }
    }
}
