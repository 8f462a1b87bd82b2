/*
 * Drive the game end to end through the Play base: each test starts with cleared prefs and a fresh
 * Program.Start, sends typed lines such as "MainMenu PlayButton" through Do, then checks saved
 * PlayerPrefs, shown objects, UI text and the captured console log. Many tests first call Menu to
 * get past naming and the first daily bonus, or Game to reach Gameplay past its countdown.
 * Store.paying is static and reset only by the Play constructor, so a test must set it before the
 * purchase it gates.
 */
using System.Globalization;
using Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void FirstLaunch_NameIsSavedShownAndOpensDailyBonus()
    {
        // With no saved name, the name popup comes up in place of the main menu.
        Assert.True(Shown("NamePopup"));
        Assert.False(Shown("MainMenu"));

        Do("type NameField Ann", "Canvas UserNameOK");

        // The typed name is both stored under PlayerName and written into the UserName header.
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Ann", Get<Text>("UserName").text);
        Assert.False(Shown("NamePopup"));
        Assert.True(Shown("DailyBonus"));
    }

    [Fact]
    public void DailyBonus_CollectPaysTheDaysRewardAndClosesToMenu()
    {
        // The daily bonus is checked only after 1.2 seconds of game time, the same wait Menu uses
        // before closing it.
        Do("wait 1.2");
        Assert.True(Shown("DailyBonus") && Shown("Collect"));
        // On the first day the reward shown is 50, and collecting pays exactly that and moves
        // CurrentGiftCollected from 0 to 1.
        Assert.Equal("50", Get<Text>("Reward").text);

        Do("DailyBonus Collect");

        Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentGiftCollected"));
        Assert.Equal("50", Get<Text>("Coins").text);
        Assert.False(Shown("DailyBonus"));
        Assert.True(Shown("MainMenu") && Shown("Showcase"));

        // The device's language changes before the next launch: the stored time is still read.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German date formatting differs from invariant formatting, so a restart under de-DE
        // checks that the stored login time is still read; the test only requires that no Error
        // line was logged.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Program.Start();
            Do("wait 1.2");
        }
        finally
        {
            // Restored in finally so a failed start does not leave de-DE for the later tests,
            // which share the process.
            CultureInfo.CurrentCulture = culture;
        }
        Assert.DoesNotContain("Error", log.ToString());
    }

    [Fact]
    public void MenuNavigation_ScreensBackButtonAndExit()
    {
        Menu();
        Do("MainMenu PlayButton");
        Assert.True(Shown("CharacterSelection") && !Shown("MainMenu"));
        Do("MainMenu MapButton");
        Assert.True(Shown("MapSelection") && !Shown("CharacterSelection"));
        // Back from map selection returns to character selection, not to the menu.
        Do("Canvas OnBackButton");
        Assert.True(Shown("CharacterSelection"));
        Do("Canvas OnBackButton", "MainMenu CharacterButton", "Canvas OnBackButton");
        Assert.True(Shown("MainMenu") && Shown("Showcase"));
        Do("MainMenu SettingsButton");
        Assert.True(Shown("Settings"));
        Do("Canvas OnSettingsBack", "MainMenu StoreButton");
        Assert.True(Shown("Store"));
        Do("Canvas OnBackButton", "MainMenu DailyBonus");
        Assert.True(Shown("DailyBonus") && !Shown("MainMenu"));
        // Back on the main menu opens the Exit confirm and hides the menu; No returns to the menu,
        // and Yes sets Engine.quit.
        Do("DailyBonus Close", "Canvas OnBackButton");
        Assert.True(Shown("Exit") && !Shown("MainMenu"));
        Do("Canvas OnExitButton No");
        Assert.True(Shown("MainMenu") && !Shown("Exit"));
        Do("Canvas OnBackButton", "Canvas OnExitButton Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Sound_TurnsOffAndOn()
    {
        Menu();
        Do("MainMenu SettingsButton", "Canvas SetSounds");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);

        Do("Canvas SetSounds");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void CharacterSelection_ChooseBuyAndUnlockAll()
    {
        // Starting from 300 coins, buying character 1 leaves 100, so 200 is spent; character 2 is
        // then refused and neither the index nor the cash changes.
        PlayerPrefs.SetInt("TotalCash", 300);
        Menu();
        Do("MainMenu PlayButton", "CharacterSelection OnCharacterClick 1");
        Assert.Equal(1, Constants.playerIndex);
        Assert.Equal("100", Get<Text>("Coins").text);
        Assert.True(Shown("Character1") && !Shown("Character0"));

        Do("CharacterSelection OnCharacterClick 2");
        Assert.Equal(1, Constants.playerIndex);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));

        Do("CharacterSelection OnCharacterClick 0");
        Assert.Equal(0, Constants.playerIndex);

        // With paying on, UnlockAll succeeds, stores "true" and lets character 2 be chosen without
        // coins.
        Store.paying = true;
        Do("Canvas UnlockAll", "CharacterSelection OnCharacterClick 2");
        Assert.Equal(2, Constants.playerIndex);
        Assert.Equal("true", PlayerPrefs.GetString("UnlockAll"));
    }

    [Fact]
    public void MapSelection_SelectLoadsGameplayWithMapAndCharacter()
    {
        // A Character2 pref of "true" lets that character be chosen without buying it.
        PlayerPrefs.SetString("Character2", "true");
        Menu();
        Do("MainMenu PlayButton", "CharacterSelection OnCharacterClick 2", "MainMenu MapButton", "MapSelection OnMapClick 1");
        Assert.True(Shown("Tick1") && !Shown("Tick0"));

        // OnSelect is called on the component directly so the Loading screen can be seen before
        // the 0.1 second wait lets Gameplay load.
        Program.Find("MapSelection").GetComponent<MapSelection>().OnSelect();
        Assert.True(Shown("Loading"));
        Do("wait 0.1");

        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        Assert.True(Shown("Map1") && !Shown("Map0"));
        Assert.True(Shown("Character2") && !Shown("Character0"));
    }

    [Fact]
    public void Store_CoinPacksAndRemoveAds()
    {
        Store.paying = true;
        Menu();
        // The two packs together take the cash from 0 to 700.
        Do("MainMenu StoreButton", "Store BuyCoinPackage cp_3", "Store BuyCoinPackage cp_4");
        Assert.Equal(700, PlayerPrefs.GetInt("TotalCash"));

        // RemoveAds is sent to MainMenu while the store is open, and once bought its button is
        // hidden.
        Do("MainMenu RemoveAds");
        Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
        Assert.False(Shown("RemoveAdsButton"));
    }

    [Fact]
    public void RewardedVideo_Pays100Coins()
    {
        Menu();
        // Each rewarded ad pays 100, so two give 200, shown in the Coins text as well.
        Do("Canvas RewardAdFunction", "Canvas RewardAdFunction");
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("200", Get<Text>("Coins").text);
    }

    [Fact]
    public void Links_OpenTheirAddresses()
    {
        Menu();
        // Each link only logs an Open URL line here, so the test reads the log.
        Do("Canvas RateUs", "Canvas PrivacyPolicy", "Canvas MoreGames");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.arena", log.ToString());
        Assert.Contains("Open URL: https://www.gamestudio.example/privacy-policy/", log.ToString());
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", log.ToString());
    }

    [Fact]
    public void XpAndLevels_KillAndAssistPayAndHeaderShows()
    {
        Game();
        // Zed dies to Rex with the player's assist, then the player and Rex knock each other out.
        Do("touch Player Zed", "part Player Zed", "touch Rex Zed", "part Rex Zed", "touch Player Rex");
        Assert.Equal(15, PlayerPrefs.GetInt("Xp"));
        Assert.Equal(70, PlayerPrefs.GetInt("TotalCash"));

        // Returning to the menu needs a 0.1 second wait for the scene to load before the header is
        // read.
        Do("Canvas OnButton Menu", "wait 0.1");
        Assert.Equal("LVL\t\t1/10", Get<Text>("Level").text);
        // 15 XP at level 1 fills the bar to 0.15, compared to three decimal places.
        Assert.Equal(0.15f, Get<Image>("XpBar").fillAmount, 3);
        Assert.Equal("70", Get<Text>("Coins").text);
    }

    [Fact]
    public void Ads_PlacementsAndEventsOnScreens()
    {
        Menu();
        Do("MainMenu StoreButton");
        // Each interstitial is logged right before its screen's analytics event, so the pair is
        // matched as one string.
        Assert.Contains("Ad: interstitial\nAnalytics: Store Screen", log.ToString());
        Do("Canvas OnBackButton", "Canvas OnBackButton");
        Assert.Contains("Ad: interstitial\nAnalytics: Exit Screen", log.ToString());
        Do("Canvas OnExitButton No", "MainMenu SettingsButton", "Canvas OnSettingsBack", "MainMenu PlayButton", "MainMenu MapButton", "MapSelection OnSelect");
        Assert.Contains("Ad: interstitial\nAnalytics: Going to Gameplay", log.ToString());
        foreach (string screen in new[] { "Main Menu", "Settings", "Character Selection", "Map Selection" })
            Assert.Contains("Analytics: " + screen + " Screen", log.ToString());
        // 3.1 seconds clears the start countdown, as in Game, before Pause is pressed.
        Do("wait 3.1", "Canvas OnButton Pause");
        Assert.Contains("Ad: interstitial\nAnalytics: Pause Screen", log.ToString());
    }
}
