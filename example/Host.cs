/*
 * Turns typed lines into engine actions: Start registers the scenes, ties application quitting to
 * the quit flag, loads HomeScene and steps two frames, then each Command performs one action and
 * steps one frame more. Taps and sliders reach only active objects, and look prints the same scene
 * back as text.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>A button as the engine would have it: a tap runs its onClick.</summary>
public class ButtonTap : Behaviour
{
    public Action onClick;
}

/// <summary>
/// Starts the game on the home screen and turns each typed command into what the engine would do,
/// followed by one frame.
/// </summary>
public static class Host
{
    public static bool quit;

    public static void Start()
    {
        Application.identifier = "com.example.trainsimulator";
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("HomeScene");
        SceneManager.Step();
        SceneManager.Step();
    }

    public static void Command(string line)
    {
        // Repeated spaces are dropped; an empty line gives no words, so FirstOrDefault yields
        // null, the help prints and no frame is stepped.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case "click":
                // Only buttons on active objects are found, so one inside a hidden popup can't be
                // tapped; of two with the same name, the first found wins.
                var button = Object.FindObjectsOfType<ButtonTap>().FirstOrDefault(b => b.name == argument);
                if (button == null) Console.WriteLine("can't tap " + argument + ": no such button shown");
                else button.onClick();
                break;
            case "slider":
                var slider = Object.FindObjectOfType<Slider>();
                if (slider == null) Console.WriteLine("no slider shown");
                else slider.value = Number(argument);
                break;
            case "key":
                Input.Hold(Enum.Parse<KeyCode>(argument));
                break;
            case "drag":
                // Takes two numbers, horizontal then vertical; with no active TouchScreen_Control
                // the ?. skips the whole call, argument parsing included.
                Object.FindObjectOfType<TouchScreen_Control>()?.PlayerRotation(Number(argument), Number(words[2]));
                break;
            case "wait":
                // Seconds become frames of 0.02 s: wait 1 gives 50 steps, plus the one after the
                // switch, and the loop stops early once quit is set.
                for (int frame = (int)Math.Round(Number(argument) / Time.frameLength); frame > 0 && !quit; frame--) SceneManager.Step();
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: click NAME, slider V, key Escape|Menu|Home, drag H V, wait S, look");
                return;
        }
        SceneManager.Step();
    }

    /// <summary>
    /// Invariant culture makes 0.5 parse the same on any locale; an empty or non-numeric argument
    /// throws.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Prints the scene name, then each visible thing with what it shows.</summary>
    static void Look()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        // The camera on screen is the enabled one of highest depth; the stable sort keeps scene
        // order among equals, so a station camera at depth 1 beats the main camera at 0.
        var shown = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).OrderByDescending(c => c.depth).FirstOrDefault();
        if (shown != null) Console.WriteLine("  camera " + shown.name + " facing " + shown.transform.eulerAngles);
        foreach (var gameObject in Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
        {
            string parts = "";
            foreach (var component in gameObject.GetComponents<Component>())
                parts += component switch
                {
                    Text { enabled: true } text => $" \"{text.text}\"" + (text.color.Equals(Color.white) ? "" : " " + text.color),
                    Image { enabled: true } image => $" [{image.sprite?.name}]",
                    Slider slider => " = " + slider.value,
                    ButtonTap => " (button)",
                    Light light => light.enabled ? " on" : " off",
                    Animator { enabled: true } => " animating",
                    AudioSource { isPlaying: true } source => " plays " + source.clip?.name,
                    TrainScript or AITrainScript => " at " + gameObject.transform.position,
                    _ => "",
                };
            if (parts != "" || gameObject.tag == "Shown") Console.WriteLine("  " + gameObject.name + parts);
        }
    }
}
