/*
 * Tracks colliders inside this trigger and, while any stay, sets target to the one closest to this
 * object; entries are added on enter and removed on exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetDetection : MonoBehaviour {

    [HideInInspector]
    public Transform target;

    List<Transform> nearbyPlayers;

    private void OnEnable()
    {
        // The list is recreated on each enable, dropping anything tracked before.
        nearbyPlayers = new List<Transform>();
    }

    private void OnTriggerEnter(Collider other)
    {
        nearbyPlayers.Add(other.transform);
    }

    private void OnTriggerStay(Collider other)
    {
       
        if(nearbyPlayers.Count > 0)
        {
            GetNearestTarget(other.transform);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        nearbyPlayers.Remove(other.transform);
    }

   void GetNearestTarget(Transform other)
    {

        // Starts with the first entry and replaces it with any closer one; the argument plays no
        // part in the search.
        target = nearbyPlayers[0];

        foreach (Transform nearbyPlayer in nearbyPlayers)
        {
            // Comparing sqrMagnitude alone would give the same order, since the square root
            // preserves it.
            if (Mathf.Sqrt((nearbyPlayer.position - transform.position).sqrMagnitude) < Mathf.Sqrt((target.position - transform.position).sqrMagnitude))
            {
                target = nearbyPlayer;
            }
        }
    }
    
}
