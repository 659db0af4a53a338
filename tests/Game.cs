using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, PlayerPrefs and Time.timeScale: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the example's host and drives it with the host's commands.</summary>
static class Game
{
    static StringWriter output;

    public static string Output => output.ToString();

    /// <summary>Fresh statics, prefs (given as key, value pairs), time and input, then scene level.</summary>
    public static void Start(int level, params string[] prefs)
    {
        PlayerPrefs.entries.Clear();
        for (int i = 0; i < prefs.Length; i += 2)
            PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        CarMain1.score = 0;
        bonus.bonuscount = 0;
        Menu22.isQuit = false;
        LapCounter.CarLaps = LapCounter.AI1Laps = LapCounter.AI2Laps = LapCounter.AI3Laps = 0;
        Input.touches.Clear();
        Input.acceleration = Vector3.zero;
        Engine.quitRequested = false;
        System.Console.SetOut(output = new StringWriter());
        Host.Start(level);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    public static bool Drawn(string name) => GUI.drawn.Exists(d => d.name == name);
    public static string Pref(string key) => PlayerPrefs.GetString(key);
}
