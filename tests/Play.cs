using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

// Drives the example (the start the README names) as a player would, keeping what it prints.
public static class Play
{
    /// <summary>
    /// Replaced on every Start, so a count taken before a Start means nothing afterwards.
    /// </summary>
    public static List<string> Output = new List<string>();

    // Starts the game on a save folder (a new one when none is given), with the same random draws each time, and
    // returns the folder.
    public static string Start(string save = null)
    {
        save = save ?? Path.Combine(Path.GetTempPath(), "coinpusher-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        Output = new List<string>();
        // A fixed seed, so every run draws the same random numbers.
        UnityEngine.Random.InitState(7);
        Program.Start(save, Output.Add);
        return save;
    }

    // Starts the game and presses the welcome's button, so that play begins.
    public static string Begin(string save = null)
    {
        save = Start(save);
        Do("wait 1", "press WelcomePanel EnterButton");
        return save;
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    /// <summary>
    /// Matches a substring anywhere in any line printed since the last Start.
    /// </summary>
    public static bool Saw(string text) { return Output.Any(l => l.Contains(text)); }

    // The lines printed since the given count.
    public static List<string> Since(int count) { return Output.Skip(count).ToList(); }
}
