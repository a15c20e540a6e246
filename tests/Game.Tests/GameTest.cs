using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host (or its race variant) on empty prefs, with scene 0 up, and reads what it prints.</summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest(bool race = false)
    {
        Console.SetOut(output);
        Host.Start(null, race);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>The lines printed since the last call.</summary>
    protected string[] Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Command(command);
    }

    protected static void Load(int scene)
    {
        Application.LoadLevel(scene);
        Host.Frames(1);
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Active(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
