using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads scene 0, then reads one command a line until input ends or the
/// game quits. Saved prefs live in prefs.json in the working folder. The argument "race" starts
/// the checkpoint-race variant's screens.
/// </summary>
public static class Host
{
    static bool quit;

    public static void Main(string[] args)
    {
        Application.quitting += () => quit = true;
        Start("prefs.json", Array.IndexOf(args, "race") >= 0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>Loads scene 0 and runs the frames its managers need to start and cache their ads.</summary>
    public static void Start(string prefsFile, bool race = false)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        if (race) Scenes.RegisterRace();
        Application.bundleIdentifier = "com.example.helicopterrescue";
        Application.LoadLevel(0);
        Frames(5);
    }

    /// <summary>Runs frames; a scene loaded by the last one gets another, to start before the player sees it.</summary>
    public static void Frames(int count)
    {
        bool loaded = false;
        for (int i = 0; i < count; i++)
            loaded = Engine.Frame();
        while (loaded) loaded = Engine.Frame();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "tap" when words.Length > 1:
                Tap(words[1].Split('.'), words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
                break;
            case "key" when words.Length > 1 && words[1] == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "touch" when words.Length > 2:
                Engine.Trigger(Find(words[1]), Find(words[2]).GetComponent<Collider>());
                break;
            case "slide" when words.Length > 2:
                Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "frames" when words.Length > 1:
                Frames(int.Parse(words[1]));
                return;
            case "show":
                foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                    Console.WriteLine("  " + t.gameObject.name + (t.GetComponent<Text>() ? ": " + t.GetComponent<Text>().text : ""));
                return;
            default:
                Console.WriteLine("commands: tap Class.Method [int] | key escape | touch Object Other | slide Object value | frames N | show");
                return;
        }
        // The rest of the frame the input came in.
        Frames(1);
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active " + name);

    static void Tap(string[] target, object[] args)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (script.GetType().Name != target[0]) continue;
            MethodInfo method = script.GetType().GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance);
            (method ?? throw new ArgumentException("no method " + target[1])).Invoke(script, args);
            return;
        }
        throw new ArgumentException("no active " + target[0]);
    }
}
