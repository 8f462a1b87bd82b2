/*
 * Names the three outcomes of a rewarded video: completed, skipped, failed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Networking;

public enum RewardVideoResults
{
    Completed,
    Skipped,
    Failed
}
