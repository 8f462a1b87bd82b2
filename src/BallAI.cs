/*
 * Steers an AI ball toward a target transform, picked from the other registered players or from a
 * random spawn position. Start adds the object to the pooling manager's shared players list. After
 * 2 s it copies every other entry into enemies and starts AssignNextTarget plus a loop that picks
 * targets again every 2–3.5 s. FixedUpdate drops destroyed enemies, probes the ground, turns
 * toward moveTarget and sets velocity along the forward vector while canControl is true. A RedZone
 * surface removes control, and RegainControl restores it after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallAI : MonoBehaviour
{
    /// <summary>
    /// Filled once in GetOtherPlayers; later it only shrinks, through the null removal in
    /// FixedUpdate.
    /// </summary>
    public List<GameObject> enemies;
    public Transform moveTarget;
    public float speed;

    private Vector3 targetDir;

    public bool dead;
    public bool canControl;
    private bool controlCheck;
    private bool assigned;

    private RaycastHit hit;
    private Vector3 dir;

    private bool once;
    private Transform temp;
    private int nearestEnemyIndex;
    private float distance;
    private bool foundEnemy;

    private void Awake()
    {
        enemies = new List<GameObject>();
    }

    private void Start()
    {
        if (GameController.Instance)
        {
            GameController.Instance.poolingManager.players.Add(gameObject);

        }
        canControl = true;
        // The copy happens after the delay, so balls that register during those 2 s are included.
        Invoke("GetOtherPlayers", 2);
    }

    private void GetOtherPlayers()
    {
        foreach (GameObject player in GameController.Instance.poolingManager.players)
        {
            if (player != gameObject)
            {
                enemies.Add(player);
            }
        }

        StartCoroutine(AssignNextTarget());
        StartCoroutine(UpdateAIBehaviour());
    }

    public void DisableControls()
    {
        // Disabling stops FixedUpdate; UpdateAIBehaviour ends after its current wait, once it sees
        // enabled is false.
        GetComponent<Rigidbody>().AddForce(Vector3.down * 100);
        this.enabled = false;
    }

    void FixedUpdate()
    {
        for (int i = 0; i < enemies.Count; i++)
        {
            // Destroyed Unity objects compare equal to null, so this drops enemies that were
            // destroyed.
            if(enemies[i] == null)
            {
                enemies.Remove(enemies[i]);
            }
        }

        if (dead)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.down * 100);
            return;
        }
        dir = transform.forward;
        // Casts 10 units down on the Default layer only. With no ground hit, dir.y of -0.5 makes
        // the ball descend.
        if (Physics.Raycast(transform.position, -transform.up, out hit, 10, 1 << LayerMask.NameToLayer("Default")))
        {
            if(hit.transform.tag == "RedZone")
            {
                canControl = false;
                GetComponent<Rigidbody>().AddForce(Vector3.down * 100);
                return;
            }
            dir.y = 0;        
        }
        else
         dir.y = -0.5f;

        if (moveTarget != null)
        {
            // once allows only one pending line-of-sight check; the coroutine clears it when it
            // finishes.
            if (!once)
            {
                once = true;
                StartCoroutine(CheckForLineOfSight());
            }
            targetDir = moveTarget.position - transform.position;
            // y is zeroed so the ball only turns around the vertical axis.
            targetDir.y = 0;
            Quaternion rotation = Quaternion.LookRotation(targetDir);
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, 0.1f);
        }
        else if(!assigned)
        {
            // assigned stops a random point being picked on every step; AssignNextTarget clears
            // it.
            assigned = true;
            GetRandomPoint();
        }

        if(canControl)
            GetComponent<Rigidbody>().velocity = dir * speed * Time.deltaTime;

        if(!canControl && !controlCheck)
        {
            // controlCheck keeps only one RegainControl pending.
            controlCheck = true;
            Invoke("RegainControl", 0.5f);
        }
    }

    private IEnumerator CheckForLineOfSight()
    {
        yield return new WaitForSeconds(3);
        // After 3 s, if the forward ray hits nothing or hits something that is not a ball or
        // player, the target switches to a random point.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1000, layers))
        {
            if (!(hit.transform.GetComponent<BallAI>() || hit.transform.GetComponent<PlayerMovement>()))
            {
                GetRandomPoint();
            }
        }
        else
        {
            GetRandomPoint();
        }
        once = false;
    }

    private void RegainControl()
    {
        canControl = true;
        controlCheck = false;
        StartCoroutine(AssignNextTarget());
    }

    public void ListUpdated()
    {
        if (enemies.Count > 0)
            StartCoroutine(AssignNextTarget());
    }

    private IEnumerator UpdateAIBehaviour()
    {
        // The condition is checked after each wait, so the loop ends once the component is
        // disabled.
        while(enabled)
        {
            yield return new WaitForSeconds(Random.Range(2.0f, 3.5f));
            if (enemies.Count > 0)
            {
                StopCoroutine(AssignNextTarget());
                StartCoroutine(AssignNextTarget());
            }
        }
        yield return null;
    }

    public LayerMask layers;
    public IEnumerator AssignNextTarget()
    {
        if (enemies.Count == 0)
        {
            yield break;
        }

        Debug.DrawRay(transform.position, transform.forward, Color.red);
        // A random enemy is the default. With several enemies, a nearer one replaces it only when
        // the forward ray hits a ball or player.
        moveTarget = enemies[Random.Range(0, enemies.Count)].transform;
        if (enemies.Count > 1)
        { 
            nearestEnemyIndex = 0;
            foundEnemy = false;
            for(int i = 0; i < enemies.Count; i++)
            {
                distance = Vector3.Distance(transform.position, enemies[i].transform.position);
                // Each enemy is compared with the current nearest; with distances 8, 5 and 9,
                // index 1 wins if the forward ray hits a ball, and 9 loses to 5.
                if(distance < Vector3.Distance(transform.position, enemies[nearestEnemyIndex].transform.position))
                {
                    if (Physics.Raycast(transform.position, transform.forward, out hit, 1000, layers))
                    {
                        if (hit.transform.GetComponent<BallAI>() || hit.transform.GetComponent<PlayerMovement>())
                        {
                            nearestEnemyIndex = i;
                            foundEnemy = true;
                        }
                    }

                }
            }

            if (foundEnemy)
            {
                   moveTarget = enemies[nearestEnemyIndex].transform;
            }


            yield return null;
        }
        else if (Physics.Raycast(transform.position, transform.forward, out hit, 1000, layers))
        {
            if (hit.transform.GetComponent<BallAI>() || hit.transform.GetComponent<PlayerMovement>())
            {

                moveTarget = enemies[0].transform;
            }
        }
        else
        {
            GetRandomPoint();

        }
            yield return null;
 

        // Cleared one frame later, so FixedUpdate may pick a random point again when the target is
        // null.
        assigned = false;
    }

    private void GetRandomPoint()
    {       
        // The integer Random.Range excludes the upper bound, so every index is valid.
        moveTarget = GameController.Instance.playerPositions[Random.Range(0, GameController.Instance.playerPositions.Length)];
    }
}
