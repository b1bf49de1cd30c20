using System;
using System.Globalization;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host's scenes on a fresh data folder and plays its commands frame by frame, without waiting for the clock.</summary>
public static class Host
{
    public static void Start(string scene = "Game")
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "farm-tests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Time.timeScale = 1;
        Restart(scene);
    }

    /// <summary>Loads the scene again on the same data folder, as a second run of the game would.</summary>
    public static void Restart(string scene = "Game")
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Run(0.05);
    }

    public static void Run(double seconds)
    {
        for (double t = 0; t < seconds; t += 1.0 / 30) Time.Step(1f / 30);
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands)
        {
            double wait = Program.Play(c);
            while (Input.Busy) Time.Step(1f / 30);
            Run(Math.Max(wait, 0.05));
        }
    }

    /// <summary>Buys an item in the shop and drops it at x, y.</summary>
    public static void Buy(string item, string x, string y)
    {
        Do("click ShopButton", "press " + item, "move " + x + " " + y, "up", "wait 1");
        Assert.Null(GameObject.Find("Shop"));
    }

    /// <summary>Buys an item at x, y and finishes its building with diamonds.</summary>
    public static OnGroundItem Build(string item, string x, string y)
    {
        Buy(item, x, y);
        var built = UnityEngine.Object.FindObjectsOfType<OnGroundItem>().Last(i => i.itemName == item);
        Do("wait 1", string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", built.transform.position.x, built.transform.position.y), "click SpeedUp", "wait 1.5");
        return built;
    }

    /// <summary>What the game writes to the console while act runs.</summary>
    public static string Printed(Action act)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try { act(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
