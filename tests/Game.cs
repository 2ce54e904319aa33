using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Fresh scenes of the example host, as the start builds them, run on the stand-in's frames.</summary>
static class Game
{
    public static void Start(string level, params (string key, int value)[] prefs)
    {
        StandIn.Unload();
        StandIn.UsePlayerPrefsFile(null);
        StandIn.Errors.Clear();
        StandIn.QuitRequested = false;
        foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
        Load(level);
    }

    /// <summary>A scene of a few objects made in code, keeping PlayerPrefs; runs its first frame.</summary>
    public static void Build(System.Action build)
    {
        StandIn.Unload();
        StandIn.BeginScene();
        build();
        StandIn.EndScene();
        StandIn.Frame(0.1f);
    }

    /// <summary>Loads a level keeping PlayerPrefs, as after Application.LoadLevel, and runs its first frame.</summary>
    public static void Load(string level)
    {
        Scenes.Load(level);
        StandIn.Frame(0.1f);
    }

    public static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) StandIn.Frame(deltaTime);
    }

    /// <summary>Runs frames until the action, its queued minutes and the coroutines are done.</summary>
    public static void Settle() { Program.Settle(0.1f, 2); }

    public static MultipleRemaining Count(string name) { return Scenes.Get<MultipleRemaining>(name); }
    public static int Of(string name) { return Count(name).GetRemainingCount(); }
    public static void Set(string name, int value) { Count(name).SetRemainingCountTo(value); }
    public static string Text(string name) { return Scenes.Text(name); }
    public static bool Shown(string name) { return Scenes.Shown(name); }
    public static T Get<T>(string name) { return Scenes.Get<T>(name); }
    public static GameTimeTicks Time { get { return Get<GameTimeTicks>("GameTime"); } }
    public static SelectedItemHandler Selected { get { return Get<SelectedItemHandler>("SelectedItem"); } }
}
