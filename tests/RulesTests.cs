/*
 * Check the rules where numbers or edge cases decide the result: size growth with its attribute
 * table and cap, the 24-hour daily bonus gate and gift-day wrap, level-up dropping surplus XP,
 * refusal of an empty name, unpaid purchases, RemoveAds silencing interstitials, and the
 * end-of-game ranking. Each test uses the Play helpers, often seeding PlayerPrefs before
 * Program.Start or Menu so that state is read on launch.
 */
using System;
using System.Globalization;
using Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on, where a fault could hide.
/// </summary>
public class RulesTests : Play
{
    [Fact]
    public void Growth_AttributeTablesOfTheNewScaleAndCapAt7()
    {
        Game();
        AttributesHandler player = Get<AttributesHandler>("Player");
        player.IncreaseSize();
        // Each size-up plays out over time, so half a second passes before the next; two steps
        // take the scale from 1 to 3.
        Do("wait 0.5");
        player.IncreaseSize();
        Do("wait 0.5");
        Assert.Equal(3, player.transform.localScale.x);
        Assert.Equal(new float[] { 400, 2500, 300, 75, 15, 2 }, new[] { player.health, player.speed, player.damage, player.forceValue, player.decayRate, player.tier });
        Assert.Equal(4, Get<Rigidbody>("Player").mass);
        Assert.Equal(80, Camera.main.fieldOfView);

        // A second size-up during the first one's pulses grows one more whole step.
        player.IncreaseSize();
        Do("wait 0.04");
        player.IncreaseSize();
        Do("wait 0.5");
        Assert.Equal(5, player.transform.localScale.x);
        Assert.Equal(3500, player.speed);

        // Scale and size.currentSize are both set to 7 so the cap is tested from a consistent
        // state.
        player.transform.localScale = new Vector3(7, 7, 7);
        player.size.currentSize = 7;
        player.IncreaseSize();
        Do("wait 0.5");
        Assert.Equal(7, player.transform.localScale.x);
    }

    [Fact]
    public void DailyBonus_OnlyAfter24HoursAndGiftDayWraps()
    {
        PlayerPrefs.SetString("PlayerName", "Ann");
        PlayerPrefs.SetInt("HasLogin", 0);
        // Times are saved in invariant format; a login 23 hours ago is too recent, while 25 hours
        // ago shows the bonus.
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-23).ToString(CultureInfo.InvariantCulture));
        Program.Start();
        Do("wait 1.2");
        Assert.False(Shown("DailyBonus"));

        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-25).ToString(CultureInfo.InvariantCulture));
        // Gift day 6 pays 500 and then wraps back to 0.
        PlayerPrefs.SetInt("CurrentGiftCollected", 6);
        Program.Start();
        Do("wait 1.2", "DailyBonus Collect");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
    }

    [Fact]
    public void LevelUp_ResetsXpAndDropsTheSurplus()
    {
        Menu();
        // 130 XP is enough for level 2, but Xp drops to 0 instead of keeping the 30 over.
        XpLevelHandler.Instance.AddXP(130);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("Xp"));
        Assert.Equal("LVL\t\t2/10", Get<Text>("Level").text);
    }

    [Fact]
    public void Name_EmptyIsRefused()
    {
        Do("type NameField");
        Assert.False(PlayerPrefs.HasKey("PlayerName"));
    }

    [Fact]
    public void Purchase_UnpaidPaysNothingAndLeavesNoHandler()
    {
        Menu();
        // With paying off, none of the three purchases changes prefs, and the later paid cp_1 adds
        // only its own 100.
        Do("MainMenu StoreButton", "Store BuyCoinPackage cp_4", "MainMenu RemoveAds", "Canvas UnlockAll");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(PlayerPrefs.HasKey("RemoveAds") || PlayerPrefs.HasKey("UnlockAll"));

        Store.paying = true;
        Do("Store BuyCoinPackage cp_1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void RemoveAds_StopsInterstitials()
    {
        PlayerPrefs.SetString("RemoveAds", "true");
        Menu();
        Do("MainMenu StoreButton", "Canvas OnBackButton", "Canvas OnBackButton");
        Assert.DoesNotContain("Ad: interstitial", log.ToString());
        Assert.Contains("Analytics: Store Screen", log.ToString());
    }

    [Fact]
    public void GameEnd_PlayerDeathRanksBehindTheLiving()
    {
        Game();
        // Ending on contact with Rex shows Results, with the player at #4 and Rex in the first
        // name slot.
        Do("touch Player Bolt", "part Player Bolt", "touch Player Rex");
        Assert.True(Shown("Results"));
        Assert.Equal("#4", Get<Text>("ResultRank").text);
        Assert.Equal("Rex", Get<Text>("Name1").text);
    }
}
