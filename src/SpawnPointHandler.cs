/*
 * Exposes one SpawnPoint on a GameObject so it can be set in the Inspector.
 */
using UnityEngine;

public class SpawnPointHandler : MonoBehaviour {

    public SpawnPoint spawnPoint;
}
