// The start: plays the engine's part for the game (scenes, prefabs, frames, input) and reads a player's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// wait 1 runs 50 frames of this length.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// Panels already reported as opened; ShowPanels reports only changes against this set.
    /// </summary>
    static readonly HashSet<GameObject> shownPanels = new HashSet<GameObject>();

    static GameState shownState;

    public static void Main(string[] args)
    {
        // The save folder is the first argument, else "save" under the current directory.
        string data = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save");
        Directory.CreateDirectory(data);
        Start(data, Console.WriteLine);
        Console.WriteLine("Commands: tap X Y | wait SECONDS | press PANEL BUTTON | quit");
        string line;
        // End of input ends the loop as quit does, and Quit still runs.
        while ((line = Console.ReadLine()) != null)
        {
            if (!Command(line)) break;
        }
        Quit();
    }

    // Builds the loading scene and registers the game scene, as a player's build of the game would hold them.
    public static void Start(string dataPath, Action<string> output)
    {
        Engine.Reset();
        Engine.Output = output;
        Application.persistentDataPath = dataPath;
        // Reset here so a repeated Start reports neither old panels nor the current state as
        // changed.
        shownPanels.Clear();
        shownState = BCGameWorld.MyGameState;
        GameScene.Build();
        // Widgets as they change, a hidden one's too (a closed panel keeps up with the game); a destroyed one shows nothing.
        UILabel.TextChanged = label => { if (label) output("[label] " + label.name + ": " + label.text); };
        UISprite.SpriteChanged = sprite => { if (sprite) output("[sprite] " + sprite.name + ": " + sprite.spriteName); };
        Wait(1f);
    }

    // Runs one typed command; false when the player quits.
    public static bool Command(string line)
    {
        // A blank line is ignored and not echoed.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Engine.Output("> " + line.Trim());
        switch (words[0])
        {
            case "tap":
                float x, y;
                if (!Number(words, 1, out x) || !Number(words, 2, out y)) return Bad(line);
                Tap(x, y);
                break;
            case "wait":
                float seconds;
                if (!Number(words, 1, out seconds)) return Bad(line);
                Wait(seconds);
                break;
            case "press":
                if (words.Length < 3) return Bad(line);
                Press(words[1], words[2]);
                break;
            case "quit":
                return false;
            default:
                Engine.Output("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    static bool Number(string[] words, int index, out float value)
    {
        value = 0;
        // Invariant culture, so "0.5" parses alike under any locale.
        return index < words.Length && float.TryParse(words[index], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
    }

    // A command missing its arguments, or with a word where a number goes, is reported and the game plays on.
    static bool Bad(string line)
    {
        Engine.Output("bad command: " + line.Trim());
        return true;
    }

    public static void Tap(float x, float y)
    {
        Engine.Press(new Vector2(x, y));
        Frames(1);
    }

    public static void Wait(float seconds)
    {
        // Rounded, at least one frame: wait 0.1 runs 5 frames; wait 0 or less runs 1.
        Frames(Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)));
    }

    // Presses a button of an open panel as NGUI would: OnClick to the button itself (UICamera), then its button message
    // OnClickEventEntry(button) to the panel.
    public static void Press(string panel, string button)
    {
        // Matched by name prefix; of several matching open panels, the first found wins.
        GameObject root = OpenPanels().FirstOrDefault(p => p.name.StartsWith(panel));
        Transform found = root == null ? null : FindChild(root.transform, button);
        if (found == null)
        {
            Engine.Output("no button " + button + " on an open panel " + panel);
            return;
        }
        // The button's own OnClick goes first, then the panel's handler; a missing receiver is no
        // error.
        found.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        root.SendMessage("OnClickEventEntry", found.gameObject, SendMessageOptions.DontRequireReceiver);
        Frames(1);
    }

    public static void Quit()
    {
        Engine.Quit();
        Engine.Output("[game] ended");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Compared after each frame, so a panel that opens and closes within one frame goes
            // unreported.
            Engine.Frame(FrameTime);
            ShowPanels();
            ShowState();
        }
    }

    static Transform FindChild(Transform t, string name)
    {
        foreach (Transform c in t)
        {
            if (c.name == name) return c;
            Transform deeper = FindChild(c, name);
            if (deeper != null) return deeper;
        }
        return null;
    }

    // The open panels: active objects whose script takes OnClickEventEntry.
    public static List<GameObject> OpenPanels()
    {
        List<GameObject> open = new List<GameObject>();
        foreach (GameObject go in Engine.SceneObjects())
            if (go.activeInHierarchy && go.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod("OnClickEventEntry") != null)) open.Add(go);
        return open;
    }

    // Prints the game's state as it changes: paused (under the black panel) or playing.
    static void ShowState()
    {
        if (BCGameWorld.MyGameState == shownState) return;
        shownState = BCGameWorld.MyGameState;
        Engine.Output("[game] " + shownState);
    }

    // Prints panels as they open and close, as a screen would show them.
    static void ShowPanels()
    {
        List<GameObject> open = OpenPanels();
        foreach (GameObject p in open)
            if (shownPanels.Add(p)) Engine.Output("[panel] opened " + p.name);
        // A copy, since the set changes inside the loop.
        foreach (GameObject p in shownPanels.ToArray())
            if (!open.Contains(p))
            {
                shownPanels.Remove(p);
                Engine.Output("[panel] closed " + p.name);
            }
    }
}
