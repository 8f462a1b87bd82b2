using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs one game in the Gameplay scene: shows the map and character chosen in the menu, counts
/// down the start and ends the game when the player dies or is the last ball.
/// </summary>
public class GameController : MonoBehaviour {

    public static GameController Instance;

    public UIManager uiManager;
    public PoolingManager poolingManager;
    public Transform[] playerPositions;
    public GameObject player;
    public GameObject[] maps;
    // The player's character models, one shown at a time.
    public GameObject[] characters;

    bool playing;

    private void Awake()
    {
        Instance = this;

        // The statics outlive a Restart, so the counts of the last game are cleared here.
        Constants.activePickups = 0;

        for (int i = 0; i < maps.Length; i++)
        {
            maps[i].SetActive(i == Constants.mapIndex);
        }

        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(i == Constants.playerIndex);
        }
    }

    private void Start()
    {
        StartCoroutine(StartCountdown());
    }

    /// <summary>
    /// Counts 3, 2, 1. Every ball registers in its own Start, so by the end all of them are in
    /// the pooling manager's list.
    /// </summary>
    private IEnumerator StartCountdown()
    {
        uiManager.countdown.SetActive(true);
        for (int i = 3; i > 0; i--)
        {
            uiManager.UpdateStartCountdown(i.ToString());
            yield return new WaitForSeconds(1);
        }
        uiManager.countdown.SetActive(false);

        Constants.activePlayers = poolingManager.players.Count;
        playing = true;
    }

    private void Update()
    {
        // The game ends once.
        if (playing && (player.GetComponent<Health>().dead || Constants.activePlayers == 1))
        {
            playing = false;
            uiManager.GameComplete();
            FillRankings();
        }
    }

    /// <summary>
    /// Every ball, dead or alive, one row each, most kills first.
    /// </summary>
    private void FillRankings()
    {
        PlayerStatsHandler[] balls = FindObjectsOfType<PlayerStatsHandler>().OrderByDescending(ball => ball.kills).ToArray();
        Ranking[] rows = uiManager.rankings.GetComponentsInChildren<Ranking>(true);

        for (int i = 0; i < rows.Length && i < balls.Length; i++)
        {
            rows[i].rank.text = "#" + (i + 1);
            rows[i].nam.text = balls[i].playerName;
            rows[i].kills.text = balls[i].kills.ToString();
        }

        uiManager.rankings.SetActive(true);
    }
}
