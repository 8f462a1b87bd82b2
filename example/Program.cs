using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads MainMenu, then turns typed lines into taps, typing, joystick moves and
/// contacts, runs the game and prints what a player would see.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    public static void Start()
    {
        Engine.Reset();
        CF2Input.axes.Clear();
        Engine.BuildScene = Scenes.Build;
        SceneManager.LoadScene("MainMenu");
        // The scene loads at the end of the first frame and starts in the second.
        Engine.Frame();
        Engine.Frame();
        Show();
    }

    /// <summary>
    /// One typed line, then a frame (or the seconds of a wait), then what shows.
    /// </summary>
    public static void Do(string line)
    {
        string[] word = line.Trim().Split(' ', 3);
        try
        {
            switch (word[0])
            {
                case "wait":
                    Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                    break;
                case "stick":
                    CF2Input.axes["Horizontal"] = float.Parse(word[1], CultureInfo.InvariantCulture);
                    CF2Input.axes["Vertical"] = float.Parse(word[2], CultureInfo.InvariantCulture);
                    break;
                case "touch":
                    Engine.Touch(Find(word[1]), Find(word[2]));
                    break;
                case "part":
                    Engine.Part(Find(word[1]), Find(word[2]));
                    break;
                case "type":
                    GameObject field = Find(word[1]);
                    field.GetComponent<InputField>().text = word.Length > 2 ? word[2] : "";
                    // The name field's end-edit event is wired to SetPlayerName.
                    if (field.GetComponent<PlayerNameInputField>())
                        field.GetComponent<PlayerNameInputField>().SetPlayerName();
                    break;
                default:
                    Tap(Find(word[0]), word[1], word.Length > 2 ? word[2] : null);
                    break;
            }
        }
        catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("Not understood: " + line);
        }
        if (word[0] != "wait")
            Engine.Frame();
        Show();
    }

    /// <summary>The object of that name in the scene.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects().Find(go => go.name == name);
    }

    /// <summary>
    /// A button wired to a public method of a component on the object, with the argument the
    /// button passes: a whole number or a word.
    /// </summary>
    static void Tap(GameObject target, string method, string argument)
    {
        foreach (Component c in target.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == target))
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m == null)
                continue;
            int number;
            object arg = int.TryParse(argument, out number) ? (object)number : argument;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return;
        }
        Console.WriteLine("No button " + method + " on " + target.name);
    }

    /// <summary>
    /// The scene and its active screens, the texts and bars on them, and each ball.
    /// </summary>
    public static void Show()
    {
        GameObject canvas = Find("Canvas");
        if (canvas == null)
            return;
        IEnumerable<Transform> screens = canvas.GetComponentsInChildren<Transform>(false).Where(t => t.parent == canvas.transform);
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + string.Join(", ", screens.Select(t => t.name)));

        List<string> seen = new List<string>();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            seen.Add(text.name + "=" + text.text);
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
            seen.Add(image.name + "=" + (image.sprite ? image.sprite.name : image.fillAmount.ToString("F2")));
        Console.WriteLine("  " + string.Join("  ", seen));

        foreach (AttributesHandler ball in UnityEngine.Object.FindObjectsOfType<AttributesHandler>())
            Console.WriteLine("  " + ball.name + ": scale " + ball.transform.localScale.x + ", health " + ball.GetComponent<Health>().health + ", velocity " + ball.GetComponent<Rigidbody>().velocity);
    }
}
