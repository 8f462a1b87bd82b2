/*
 * Serializable pairing of a spawn Transform with the object placed there; a null objAtPoint marks
 * the point as free.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPoint {

    public Transform point;
    public GameObject objAtPoint;
}
