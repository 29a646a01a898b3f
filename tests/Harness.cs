// Drives the host's scenes and typed input for the tests: fresh PlayerPrefs and a repeatable
// Random for each test; the engine is one per process, so the tests run one at a time.
using System;
using System.IO;
using com.unity3d.player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Harness
{
    static StringWriter output;

    static Harness() => Scenes.Register();

    // Starts a scene from fresh saved data; prefs, when given, writes saved values first.
    public static void Start(string scene, Action prefs = null)
    {
        string last = Environment.GetEnvironmentVariable("PLAYERPREFS");
        if (last != null) File.Delete(last);
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        Physics2D.autoSimulation = true;
        Input.mouseHeld = false;
        UnityPlayer.currentActivity = new UnityPlayerActivity();
        prefs?.Invoke();
        output = new StringWriter();
        Console.SetOut(output);
        Engine.LoadScene(scene);
    }

    // Typed commands, one a line, as the host reads them.
    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Commands.Run(c);
    }

    // What the game has printed since the scene started.
    public static string Log => output.ToString();

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public static GameObject Find(string name) => GameObject.Find(name);
    public static bool Active(string name) => GameObject.Find(name) != null;
    public static string Text(string name) => Get<UILabel>(name).text;
    public static GamePoorManager Pool => GamePoorManager._instance;
    public static BattleManager Battle => Get<BattleManager>("BattleController");
}
