using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player name input field. Lets the user input his name.
/// </summary>
[RequireComponent(typeof(InputField))]
public class PlayerNameInputField : MonoBehaviour
{

    #region Private Variables


    InputField _inputField;

    #endregion

    #region MonoBehaviour CallBacks


        /// <summary>
        /// MonoBehaviour method called on GameObject by Unity during initialization phase.
        /// </summary>
        void Start()
        {
            string defaultName = string.Empty;

            _inputField = this.GetComponent<InputField>();

        // Fills the field with any saved name so the player can edit it instead of typing it
        // again.
        if (_inputField != null)
        {
            if (PlayerPrefs.HasKey("PlayerName"))
            {
                defaultName = PlayerPrefs.GetString("PlayerName");
                _inputField.text = defaultName;
            }
        }
    }


    #endregion

    #region Public Methods


    /// <summary>
    /// Sets the name of the player, and save it in the PlayerPrefs for future sessions.
    /// </summary>
    public void SetPlayerName()
    {
        // An empty name is rejected and the previously saved name stays.
        if (string.IsNullOrEmpty(_inputField.text))
        {
            Debug.LogError("Player Name is null or empty");
            return;
        }

        PlayerPrefs.SetString("PlayerName", _inputField.text);
    }

    #endregion
}
