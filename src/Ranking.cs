/*
 * Holds the three text fields of one leaderboard row: rank, name and kills.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ranking : MonoBehaviour {
  

	public Text rank;
	public Text nam;
	public Text kills;

}
