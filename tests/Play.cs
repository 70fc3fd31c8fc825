using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player would: typed commands, then what the screen shows.</summary>
static class Play
{
    static StringWriter output;

    /// <summary>A start on the home screen with no saved progress but the levels unlocked.</summary>
    public static void Start(int unlocked = 0)
    {
        PlayerPrefs.DeleteAll();
        GameManager.setLevelUnlocked(unlocked);
        output = new StringWriter();
        Console.SetOut(output);
        Restart();
    }

    /// <summary>Starts the game again, keeping what was saved.</summary>
    public static void Restart()
    {
        Host.quit = false;
        Host.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Command(command);
    }

    /// <summary>What was printed since the last call.</summary>
    public static string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>The lines of the screen as look prints them.</summary>
    public static string[] Screen()
    {
        string before = Printed();
        Do("look");
        var lines = Printed().Split('\n').Select(line => line.Trim()).ToArray();
        output.Write(before);
        return lines;
    }

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public static Vector3 Train => GameObject.Find("Train").transform.position;

    /// <summary>Opens the level from the home screen and waits for its green light.</summary>
    public static void Level(int levelNo)
    {
        Start(levelNo);
        Do("click level" + (levelNo + 1), "click playBtn", "wait 2", "wait 2.1");
    }

    /// <summary>Frames until the condition holds, taking each turn at its switch as it comes.</summary>
    public static void Until(Func<bool> condition, float seconds = 120, int turns = 9)
    {
        var switches = Object.FindObjectsOfType<TrainDetectingScript>().Where(z => z.name.EndsWith("Right") || z.name.EndsWith("Left"))
            .OrderBy(z => z.transform.position.z).ToList();
        for (int frame = 0; frame < seconds / Time.frameLength && !condition(); frame++)
        {
            if (switches.Count > 0 && turns > 0 && Train.z > switches[0].transform.position.z - 10)
            {
                turns--;
                Do(switches[0].name.EndsWith("Right") ? "click RBtn" : "click LBtn");
                switches.RemoveAt(0);
            }
            SceneManager.Step();
        }
    }

    /// <summary>Drives one leg: 75 on open track, 30 from 600 units in, then stops in the station's end zone.</summary>
    public static void StopAt(int leg)
    {
        float start = leg * Scenes.LegLength;
        Do("slider 3.2");
        Until(() => Train.z > start + 600);
        Do("slider 1.8");
        Until(() => Train.z > start + Scenes.LegLength - 75);
        Do("slider 0");
        Until(() => GameManager.speed == 0);
    }

    /// <summary>Drives the given legs, waiting out each station stop.</summary>
    public static void Drive(int fromLeg, int toLeg)
    {
        for (int leg = fromLeg; leg < toLeg; leg++)
        {
            StopAt(leg);
            Do("wait 10.5");
        }
    }

    public static void DriveAll() => Drive(0, GameManager.totalStation - 1);
}
