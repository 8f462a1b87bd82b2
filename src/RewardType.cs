/*
 * Names the four kinds of reward the game can grant.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Networking;

public enum RewardType
{
    Cash,
    Gold,
    Coins,
    Grenades
}
