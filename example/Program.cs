/*
 * Reads commands from standard input and plays them against a scene. Main loads the scene named by
 * the first argument, or Menu, then hands each line's words to Run, runs one frame and prints. Run
 * either advances time by frames or invokes a public method on a component found by its type name.
 * The loop ends at end of input or when Application.quitting fires.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads a scene, calls the handlers named on standard input as buttons would,
/// runs frames and prints the screen after each command.
/// </summary>
public static class Program
{
    const float FrameSeconds = 1 / 30f;

    public static void Main(string[] args)
    {
        var quit = false;
        // A handler that calls Application.Quit sets this flag, so the loop stops after that
        // command's frame and print.
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        // One frame before the first print lets Start and Update run once.
        EngineLoop.RunFrame(FrameSeconds);
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Bad input, a failed conversion or an exception from the handler only prints its
                // message. The frame and print still follow.
                Console.WriteLine("error: " + e.Message);
            }
            EngineLoop.RunFrame(FrameSeconds);
            Print();
        }
    }

    /// <summary>
    /// "wait SECONDS", or "Component.Method [arg]" on the loaded scene's component, active or not.
    /// </summary>
    static void Run(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            // Runs frames until their sum reaches the given seconds, so "wait 1" runs about 30
            // frames of 1/30 s, besides the one after each command.
            for (var t = 0f; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += FrameSeconds)
            {
                EngineLoop.RunFrame(FrameSeconds);
            }
            return;
        }
        var name = words[0].Split('.');
        var type = typeof(ScaleUI).Assembly.GetType(name[0]);
        // Inactive objects are searched too, so hidden panels can be called. The first match in
        // creation order is used.
        var target = type == null ? null : UnityEngine.Object.FindObjectsOfType(type, true).FirstOrDefault();
        var method = target == null || name.Length != 2 ? null : type.GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance);
        var parameters = method?.GetParameters();
        // An unknown type, a name without exactly one dot, an unknown method or a wrong argument
        // count all print "unknown".
        if (parameters == null || parameters.Length != words.Length - 1)
        {
            Console.WriteLine("unknown: " + string.Join(" ", words));
            return;
        }
        // Enum parameters take a member name and others go through Convert.ChangeType with
        // invariant culture, so "Normal" and "2.5" both convert.
        var values = parameters.Select((p, i) => p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, words[i + 1])
            : Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture));
        // DoNotWrapExceptions lets the handler's own exception reach the catch in Main, so the
        // printed message is its own.
        method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values.ToArray(), null);
    }

    static void Print()
    {
        Console.WriteLine($"[{SceneManager.GetActiveScene().name}] time scale {Time.timeScale}");
        // Only objects active in the hierarchy are printed.
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject), false))
        {
            var seen = string.Join(", ", go.GetComponents<Component>().Select(Describe).Where(s => s != null));
            Console.WriteLine("  " + go.name + (seen == "" ? "" : ": " + seen));
        }
    }

    /// <summary>
    /// What a player would see of a component, or null.
    /// </summary>
    static string Describe(Component component)
    {
        switch (component)
        {
            case Button button:
                return button.interactable ? "pressable" : "not pressable";
            case Image image:
                return $"image {image.sprite?.name} {Show(image.color)}";
            case SpriteRenderer renderer:
                return $"sprite {renderer.sprite?.name} {Show(renderer.color)}";
            case Text text:
                return $"\"{text.text}\"";
            case AudioSource audio:
                return audio.isPlaying ? "music playing" : "music stopped";
            case Collider collider:
                return collider.enabled ? "collider on" : "collider off";
            case Camera camera:
                return "background " + Show(camera.backgroundColor);
            case Transform transform:
                var shown = new[]
                {
                    transform.position == Vector3.zero ? null : "at " + Show(transform.position),
                    transform.eulerAngles == Vector3.zero ? null : "turned " + Show(transform.eulerAngles)
                };
                // A transform at the origin and unrotated shows nothing.
                return shown.Any(s => s != null) ? string.Join(", ", shown.Where(s => s != null)) : null;
            default:
                return null;
        }
    }

    static string Show(Vector3 v)
    {
        return FormattableString.Invariant($"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})");
    }

    static string Show(Color c)
    {
        return FormattableString.Invariant($"rgba({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})");
    }
}
