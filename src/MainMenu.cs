/*
 * Button handlers for the main menu that switch screens by toggling the GameObjects held by the
 * MainMenuHandler singleton, report screen events to AdsManager when it exists, and start the
 * ad-removal purchase. Most handlers hide the main menu and showcase while opening their target
 * screen; going back is handled in MainMenuHandler.OnBackButton.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    private void OnEnable()
    {
        if (AdsManager.Instance)
        { 
            AdsManager.Instance.SetEvent("Main Menu Screen");
        }
    }

    public void PlayButton()
    {
        MainMenuHandler.Instance.mainMenu.SetActive(false);
        MainMenuHandler.Instance.showcase.SetActive(false);
        MainMenuHandler.Instance.characterSelection.SetActive(true);
    }

    public void MapButton()
    {
        // Unlike PlayButton, this leaves mainMenu's active state as it is.
        MainMenuHandler.Instance.mapSelection.SetActive(true);
        MainMenuHandler.Instance.showcase.SetActive(false);
        MainMenuHandler.Instance.characterSelection.SetActive(false);
    }

    public void CharacterButton()
    {
        MainMenuHandler.Instance.characterSelection.SetActive(true);
        MainMenuHandler.Instance.mainMenu.SetActive(false);
        MainMenuHandler.Instance.showcase.SetActive(false);
    }

    public void SettingsButton()
    {
        MainMenuHandler.Instance.settings.SetActive(true);
        MainMenuHandler.Instance.showcase.SetActive(false);
        MainMenuHandler.Instance.mainMenu.SetActive(false);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Settings Screen");
            
        }
    }

    public void RemoveAds()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Remove Ads Button");
            // The handler is subscribed just before the purchase request and removes itself when a
            // result arrives, so each press listens for one result; the product ID check ignores
            // results for other products.
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct("remove_ads");
			AdsManager.Instance.SetEvent("remove ads button pressed");
        }
    }

    private void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if(_result && _productID=="remove_ads")
        {
            // The "RemoveAds" string is the flag MainMenuHandler.Awake reads on later launches to
            // keep this button hidden.
            PlayerPrefs.SetString("RemoveAds", "true");
            MainMenuHandler.Instance.removeAdsButton.SetActive(false);
        }
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }

    public void StoreButton()
    {
        MainMenuHandler.Instance.store.SetActive(true);
        MainMenuHandler.Instance.mainMenu.SetActive(false);
        MainMenuHandler.Instance.showcase.SetActive(false);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnSettingsScreen();
            AdsManager.Instance.SetEvent("Store Screen");
        }
    }

    public void DailyBonus()
    {
        MainMenuHandler.Instance.dailyBonus.SetActive(true);
        MainMenuHandler.Instance.mainMenu.SetActive(false);
        MainMenuHandler.Instance.showcase.SetActive(false);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("Daily Bonus Screen");
        }
    }
}
