/*
 * Each Game starts a fresh run: it points PlayerPrefs at its own file, sends Engine.Print into
 * Output, resets errors, quit flag, time scale and touches, then builds a Host. Do feeds command
 * lines to the host; Show returns the last printed line. Prefs writes a file before a Game exists,
 * whose path goes to the constructor. These statics are shared, so tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the game from the start, with its own PlayerPrefs file and its printed lines.</summary>
public sealed class Game
{
    public readonly List<string> Output = new List<string>();
    public readonly string PrefsPath;
    readonly Host host;

    public Game(string prefsPath = null)
    {
        // A fresh GUID name keeps one test's saved values out of another's.
        PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "dogcare-test-" + Guid.NewGuid().ToString("N") + ".json");
        PlayerPrefs.Path = PrefsPath;
        Engine.Print = Output.Add;
        Engine.Errors.Clear();
        Engine.QuitRequested = false;
        Time.timeScale = 1;
        Input.SetTouches(Vector2.zero);
        Input.Release();
        host = new Host();
    }

    public Game Do(params string[] lines)
    {
        foreach (var line in lines) host.Execute(line);
        // The check follows the whole batch, so an error from any line fails the call.
        Assert.Empty(Engine.Errors);
        return this;
    }

    /// <summary>The line that `show NAME` prints.</summary>
    public string Show(string name)
    {
        Do("show " + name);
        return Output.Last();
    }

    /// <summary>A PlayerPrefs file holding these values, as a former run would leave it.</summary>
    public static string Prefs(params (string key, object value)[] values)
    {
        // This moves the static path too; the next Game constructor sets it back to its own file.
        PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "dogcare-test-" + Guid.NewGuid().ToString("N") + ".json");
        foreach (var (key, value) in values)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        PlayerPrefs.Save();
        return PlayerPrefs.Path;
    }

    /// <summary>
    /// Only active objects count, and First throws when none holds a T.
    /// </summary>
    public static T Find<T>() where T : Component =>
        Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).First(c => c != null);
}
