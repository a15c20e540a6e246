/*
 * Whenever any collider enters this object's trigger, it logs and then raises CheckpointActivated
 * if anything is subscribed.
 */
using UnityEngine;
using System;

public class Checkpoint : MonoBehaviour
{
    public System.Action CheckpointActivated;

  private void Start()
    {

    }

  private void Update()
    {

    }

    private void OnTriggerEnter()
    {
        Debug.Log("Activate");
        if (CheckpointActivated != null)
        {
            CheckpointActivated();
        }
    }
}
