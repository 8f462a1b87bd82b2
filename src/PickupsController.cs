/*
 * Fills each spawn point with a random pickup prefab at start, then a coroutine tops up: while the
 * shared Constants.activePickups count is below the number of spawn points, it waits and spawns at
 * the first free point. The count is raised here and lowered by PickupHandler when a pickup is
 * taken.
 */
using UnityEngine;
using System.Collections;

public class PickupsController : MonoBehaviour {

    public GameObject[] pickupPrefabs;
    public SpawnPoint[] pickupSpawnPoints;

    public int pickupsPresent;

    SpawnPoint spawnPoint;

    bool assigned;

    void Start()
    {
        PlacePickups();
    }

    private void Update()
    {
        pickupsPresent = Constants.activePickups;
    }

    void PlacePickups()
    {
        for(int i=0;i<pickupSpawnPoints.Length;i++)
        {
           spawnPoint = pickupSpawnPoints[i];
           spawnPoint.objAtPoint = Instantiate(pickupPrefabs[Random.Range(0,pickupPrefabs.Length)], spawnPoint.point.position, spawnPoint.point.rotation);
           
            Constants.activePickups++;
        }

        StartCoroutine(SpawnPickups());
    }

    int GetSpawnPoint()
    {
        // Returns the first point whose objAtPoint is null, or 0 if none is free.
        int idx = 0;
        for(int j=0;j < pickupSpawnPoints.Length;j++)
        {
            if(pickupSpawnPoints[j].objAtPoint == null)
            {
                idx = j;
                break;
            }
        }
        return idx;
    }

    IEnumerator SpawnPickups()
    {
        while(this.enabled)
        {
            if(Constants.activePickups<pickupSpawnPoints.Length)
            {
                // Random.Range with ints excludes the upper bound, so the wait is 2, 3 or 4
                // seconds.
                yield return new WaitForSeconds(Random.Range(2,5));

                int index = GetSpawnPoint();

                spawnPoint = pickupSpawnPoints[index];
                spawnPoint.objAtPoint = Instantiate(pickupPrefabs[Random.Range(0, pickupPrefabs.Length)], spawnPoint.point.position, spawnPoint.point.rotation);
                
                Constants.activePickups++;
            }
            // Yields each frame so the loop does not block when nothing needs spawning.
            yield return null;
            
        }
        yield return null;
     
    }
}
