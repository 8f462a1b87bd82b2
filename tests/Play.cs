using System;
using System.IO;
using Services;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example with no saved prefs and plays it by typed lines, as a player would.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Store.paying = false;
        Console.SetOut(log);
        Program.Start();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Program.Do(line);
    }

    protected static T Get<T>(string name)
    {
        return Program.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return Program.Find(name).activeInHierarchy;
    }

    /// <summary>Named, past the first daily bonus, at the main menu.</summary>
    protected static void Menu()
    {
        Do("type NameField Ann", "Canvas UserNameOK", "wait 1.2", "DailyBonus Close");
    }

    /// <summary>From the menu into Gameplay, past the start countdown.</summary>
    protected static void Game()
    {
        Menu();
        Do("MainMenu PlayButton", "MainMenu MapButton", "MapSelection OnSelect", "wait 3.1");
    }
}
