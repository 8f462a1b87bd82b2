using UnityEngine;

/// <summary>
/// The character screen: one character model shown at a time. An unlocked character is chosen by
/// clicking it; a locked one is bought with coins first.
/// </summary>
public class CharacterSelection : MonoBehaviour {

    int selectedCharacter;
    public GameObject[] characters;
    public int[] prices;

    private void OnEnable()
    {
        ShowCharacter();

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Character Selection Screen");
        }
    }

    void ShowCharacter()
    {
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(false);
        }

        characters[selectedCharacter].SetActive(true);
    }

    public void OnCharacterClick(int index)
    {
        selectedCharacter = index;
        ShowCharacter();

        // A locked character is bought only when there are enough coins; otherwise nothing
        // changes.
        if (!PlayerPrefs.GetString("Character" + index).Equals("true") && PlayerPrefs.GetInt("TotalCash") >= prices[index])
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - prices[index]);
            PlayerPrefs.SetString("Character" + index, "true");
            Constants.currentCash = PlayerPrefs.GetInt("TotalCash");
            MainMenuHandler.Instance.UpdateCoins();
        }

        if (PlayerPrefs.GetString("Character" + index).Equals("true"))
        {
            Constants.playerIndex = index;
        }
    }

    public void UnlockAll()
    {
        for (int i = 0; i < characters.Length; i++)
        {
            PlayerPrefs.SetString("Character" + i, "true");
        }
    }
}
