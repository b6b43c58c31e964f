using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays through the host as a player would, on a fresh engine and a fresh settings file.
/// </summary>
public static class Player
{
    /// <summary>Starts build 0 with no saved settings, or with those of the file given.</summary>
    public static string Start(string prefs = null, Action beforeStart = null)
    {
        Host.Start(prefs ?? Path.Combine(Path.GetTempPath(), "braingames-" + Guid.NewGuid() + ".txt"), beforeStart);
        return Host.Screen();
    }

    /// <summary>Starts, waits past the splash and opens the game of that build index.</summary>
    public static string Open(int buildIndex, Action beforeStart = null)
    {
        Start(null, beforeStart);
        Do("wait 5");
        return Do("onclickpanal " + buildIndex, "wait 1");
    }

    /// <summary>Plays the lines and returns the screen after the last; a script's exception fails the test.</summary>
    public static string Do(params string[] lines)
    {
        string screen = null;
        foreach (string line in lines)
            screen = Host.Do(line);
        Assert.Empty(Engine.errors);
        return screen;
    }
}
