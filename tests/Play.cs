using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static scene and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host on a fresh save folder and a seeded random, plays commands as a player
/// clicks them, and fails when a script threw.
/// </summary>
public abstract class Play : IDisposable
{
    protected Play()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "cardbattle-tests", Guid.NewGuid().ToString());
        UnityEngine.Random.Generator = new System.Random(1);
        Engine.Errors.Clear();
        Host.Start();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        Directory.Delete(Application.persistentDataPath, true);
    }

    // Runs commands one by one; each must reach an active component.
    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Null(Host.Execute(command));
            Assert.True(Engine.Errors.Count == 0, command);
        }
    }

    protected static T Get<T>() where T : Component
    {
        return (T)Host.Find(typeof(T));
    }

    protected static GameObject Object(string name)
    {
        return Engine.Objects.Single(found => found.name == name);
    }

    protected static bool Shown(string name)
    {
        return Object(name).activeSelf;
    }

    protected static string Text(string name)
    {
        return Object(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected static Animator Animator(string name)
    {
        return Object(name).GetComponent<Animator>();
    }
}

/// <summary>
/// A random source that hands out the given draws in order, then the lowest value, so a test
/// decides what the enemy and the dice do.
/// </summary>
public class Rolls : System.Random
{
    private readonly Queue<int> draws;

    public Rolls(params int[] draws)
    {
        this.draws = new Queue<int>(draws);
    }

    public override int Next(int minValue, int maxValue)
    {
        return draws.Count > 0 ? draws.Dequeue() : minValue;
    }
}
