/*
 * Keeps the list of active players; removing one also strips it from every BallAI's enemies list
 * in the scene and notifies each through ListUpdated.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolingManager : MonoBehaviour {

    
    public List<GameObject> players;
    BallAI[] enemies;

    private void Awake()
    {
        players = new List<GameObject>();
    }

    public void AddObject(GameObject obj)
    {
        players.Add(obj);
    }

    public void RemoveObject(GameObject obj)
    {
        players.Remove(obj);
        UpdateEnemyLists(obj);
    }

    void UpdateEnemyLists(GameObject obj)
    {

        // Searched fresh on each removal, so AIs spawned later are included.
        enemies = FindObjectsOfType<BallAI>();

        foreach (BallAI ba in enemies)
        {
            ba.enemies.Remove(obj);
            ba.ListUpdated();
        }
    }
}
