using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the kill feed, made by UIManager.SetKillInfo for every kill.
/// </summary>
public class KillInfo : MonoBehaviour {

    public Text infoText;

    public void SetInformation(string killedBy, string assistedBy, string killedPlayer, bool isAssisted)
    {
        // For example "Ann + Rex killed Bolt", or "Ann killed Bolt" with no assist.
        if (isAssisted)
            infoText.text = killedBy + " + " + assistedBy + " killed " + killedPlayer;
        else
            infoText.text = killedBy + " killed " + killedPlayer;
    }
}
