using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The ball names "Player", "Bolt", "Rex" and "Zed" are the four balls of a match: the player and
/// three AI balls.
/// </summary>
public class GameplayTests : Play
{
    [Fact]
    public void Start_CountdownRegistersEveryBallAndAiPicksTargets()
    {
        Menu();
        // The countdown starts as soon as the map is picked and reads "3" before any time passes.
        Do("MainMenu PlayButton", "MainMenu MapButton", "MapSelection OnSelect", "wait 0.1");
        Assert.True(Shown("Countdown"));
        Assert.Equal("3", Get<Text>("CountdownText").text);

        // After the three-second countdown, every ball is registered and each AI has a target and
        // three enemies, which is every ball but itself.
        Do("wait 3");
        Assert.False(Shown("Countdown"));
        Assert.Equal(4, Get<PoolingManager>("PoolingManager").players.Count);
        Assert.Equal(4, Constants.activePlayers);
        foreach (string ai in new[] { "Bolt", "Rex", "Zed" })
        {
            Assert.NotNull(Get<BallAI>(ai).moveTarget);
            Assert.Equal(3, Get<BallAI>(ai).enemies.Count);
        }
    }

    [Fact]
    public void Movement_JoystickSteersThePlayerAndAiHeadsForItsTarget()
    {
        Game();
        // A stick pushed fully along +x turns the player to yaw 90 and moves it along +x.
        Do("stick 1 0", "wait 0.02");
        Assert.Equal(90, Program.Find("Player").transform.eulerAngles.y, 1);
        Assert.True(Get<Rigidbody>("Player").velocity.x > 0);

        // Each step turns the AI ball toward its target.
        float before = OffTarget("Bolt");
        Do("wait 0.02");
        Assert.True(OffTarget("Bolt") < before);
        Assert.True(Get<Rigidbody>("Bolt").velocity.magnitude > 0);

        // A frame twice as long leaves the player's velocity as it was.
        float velocity = Get<Rigidbody>("Player").velocity.x;
        // Doubling the time scale doubles the frame length. The velocity must still match, so it
        // must not depend on frame length.
        Time.timeScale = 2;
        Do("wait 0.02");
        Assert.Equal(velocity, Get<Rigidbody>("Player").velocity.x, 3);
    }

    static float OffTarget(string ai)
    {
        Transform ball = Program.Find(ai).transform;
        Vector3 toTarget = Get<BallAI>(ai).moveTarget.position - ball.position;
        toTarget.y = 0;
        // This is 0 when the ball faces its target exactly and 2 when it faces directly away.
        // Height is ignored.
        return Vector3.Distance(ball.forward, toTarget.normalized);
    }

    [Fact]
    public void Pickups_PlacedGrabbedAndRefilled()
    {
        Game();
        // Four pickups are on the field at start.
        Assert.Equal(4, Constants.activePickups);

        Do("touch Player PickupItem");
        Assert.Equal(3, Constants.activePickups);
        // One pickup adds 10 progress.
        Assert.Equal(10, Get<AttributesHandler>("Player").size.progressToNextSize);
        Assert.True(Shown("PickupPopup"));
        Assert.Equal("10", Get<Text>("PopupSize").text);
        Assert.Contains("Sound: Pickup", log.ToString());

        // Within four seconds a new pickup replaces the one taken. The clone count shows the
        // refill adds exactly one object, not more.
        Do("wait 4");
        Assert.Equal(4, Constants.activePickups);
        Assert.Equal(4, Engine.Objects().Count(go => go.name == "Pickup(Clone)"));
    }

    [Fact]
    public void Growth_EnoughProgressGrowsOneStepWithNewAttributes()
    {
        Game();
        // Two pickups of 10 each fill the first size step. The next step needs 30, and progress
        // restarts at 0.
        Do("touch Player PickupItem", "touch Player PickupItem", "wait 0.5");
        AttributesHandler player = Get<AttributesHandler>("Player");
        Assert.Equal(2, player.transform.localScale.x);
        Assert.Equal(300, player.health);
        Assert.Equal(2000, Get<PlayerMovement>("Player").speed);
        Assert.Equal(30, player.size.requiredForNextSize);
        Assert.Equal(0, player.size.progressToNextSize);
    }

    [Fact]
    public void Combat_HitDamagesPushesAndKillsWithCredit()
    {
        Game();
        Do("touch Bolt Rex", "part Bolt Rex");
        // A hit between two AI balls damages both to 100 health and pushes the one that was hit.
        Assert.Equal(100, Get<Health>("Bolt").health);
        Assert.Equal(100, Get<Health>("Rex").health);
        Assert.True(Get<Rigidbody>("Bolt").velocity.x > 0);

        // Rex damaged Bolt earlier, so when the player kills Bolt, Rex is credited with the
        // assist.
        Do("touch Player Bolt");
        Assert.True(Get<Health>("Bolt").dead && Get<BallAI>("Bolt").dead);
        Assert.Equal(1, Get<PlayerStatsHandler>("Player").kills);
        Assert.Equal(1, Get<PlayerStatsHandler>("Rex").assists);
        Assert.Equal("Ann + Rex killed Bolt", Get<Text>("KillText").text);
        // A dead ball must leave the pool and every AI's enemy list, or the AIs would keep chasing
        // it.
        Assert.Equal(3, Constants.activePlayers);
        GameObject bolt = Program.Find("Bolt");
        Assert.DoesNotContain(bolt, Get<PoolingManager>("PoolingManager").players);
        Assert.DoesNotContain(bolt, Get<BallAI>("Rex").enemies);
        Assert.DoesNotContain(bolt, Get<BallAI>("Zed").enemies);
    }

    [Fact]
    public void TargetDetection_PicksTheNearestInRange()
    {
        Game();
        Transform player = Program.Find("Player").transform;
        Program.Find("Bolt").transform.position = player.position + new Vector3(2, 0, 0);
        Program.Find("Zed").transform.position = player.position + new Vector3(40, 0, 0);
        // Both balls are inside the range trigger; the one 2 units away wins over the one 40 away.
        Do("touch PlayerRange Bolt", "touch PlayerRange Zed", "wait 0.02");
        Assert.Equal("Bolt", Get<TargetDetection>("PlayerRange").target.name);
    }

    [Fact]
    public void PauseMenu_PauseResumeRestartMenuNext()
    {
        Game();
        Do("Canvas OnButton Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Pause"));
        Do("Canvas OnButton Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Pause"));

        GameController before = GameController.Instance;
        Do("Canvas OnButton Restart");
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        // Restart reloads the scene, so a new controller instance replaces the old one.
        Assert.NotSame(before, GameController.Instance);

        Do("Canvas OnButton Menu");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // "Next" is pressed while paused. It must return to the menu and set the time scale back
        // to 1 from 0.
        Do("MainMenu PlayButton", "MainMenu MapButton", "MapSelection OnSelect", "Canvas OnButton Pause", "Canvas OnButton Next");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameEnd_LastBallGetsResultsAndRankings()
    {
        Game();
        // Zed knocks out Rex, then Zed and Bolt knock each other out: the player is the last ball.
        Do("touch Bolt Rex", "part Bolt Rex", "touch Zed Rex", "part Zed Rex", "touch Zed Bolt");
        Assert.True(Shown("Results") && Shown("Rankings"));
        // The surviving player ranks first even with no kills.
        Assert.Equal("#1", Get<Text>("ResultRank").text);
        Assert.Equal("0", Get<Text>("ResultKills").text);
        Assert.Equal(new[] { "Zed", "2" }, new[] { Get<Text>("Name1").text, Get<Text>("Kills1").text });
        Assert.Equal(new[] { "Bolt", "1" }, new[] { Get<Text>("Name2").text, Get<Text>("Kills2").text });
        Assert.Equal("#4", Get<Text>("Rank4").text);
        // The match is frozen once results show.
        Assert.Equal(0, Time.timeScale);
    }
}
