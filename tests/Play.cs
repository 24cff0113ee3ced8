using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host in a fresh world with emptied PlayerPrefs.</summary>
public abstract class Play
{
    protected Play()
    {
        Console.SetOut(TextWriter.Null);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Host.Start();
    }

    protected static void Click(params string[] names)
    {
        foreach (string name in names) Assert.Null(Host.Click(name));
    }

    protected static void Tap(string name, int nth) => Assert.Null(Host.Click(name, nth));

    /// <summary>Opens the level from the main menu, after letting that many levels be unlocked.</summary>
    protected static void Open(int level, int unlocked)
    {
        PlayerPrefs.SetInt("UNLOCKED_LEVELS", unlocked);
        Click("PLAY", level.ToString());
    }

    /// <summary>Plays the level once and starts the program again, so its items are past their first run.</summary>
    protected static void Reopen(int level, int unlocked)
    {
        Open(level, unlocked);
        Host.Start();
        Click("PLAY", level.ToString());
    }

    protected static GameObject Find(string name, int nth = 1) => Host.Find(name, nth);

    protected static bool Shown(string name) => Find(name) != null;

    protected static GameObject Child(GameObject parent, string name) => parent.transform.Find(name).gameObject;

    protected static string Sprite(GameObject o) => o.GetComponent<SpriteRenderer>().sprite?.name;

    protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static string Recipe(GameObject o) => o.GetComponent<ItemProperty>().recipe;

    /// <summary>A flavoured shape on a plate, baked and back on the same plate.</summary>
    protected static GameObject BakedCake(string shape, string plate, string flavour)
    {
        Click(shape, plate, flavour, shape + "(Clone)", shape + "(Clone)", "Oven");
        Host.Wait(11);
        Click("Door", plate);
        return Find(shape + "(Clone)");
    }

    /// <summary>Whether a looping clip of the SoundManager is playing.</summary>
    protected static bool Playing(AudioClip clip) =>
        SoundManager.Instance.GetComponents<AudioSource>().Any(s => s.clip == clip && s.loop && s.isPlaying);
}
