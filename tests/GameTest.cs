using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game through the console player, as it is started; no script may throw.</summary>
public abstract class GameTest : System.IDisposable
{
    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Assert.Equal("", Player.Execute(c));
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Script<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static bool Drew(string image) => Host.Drawn.Any(d => d.Image == image);
    protected static bool Wrote(string text) => Host.Drawn.Any(d => d.Kind == "label" && d.Text == text);
    protected static bool Logged(string start) => Host.Logs.Any(l => l.StartsWith(start));
    protected static GameObject[] Clones(string name) => Host.Active().Where(g => g.name == name + "(Clone)").ToArray();

    /// <summary>Starts at the menu, which readies the game's data, then flies the mission at that build index.</summary>
    protected static void Mission(int index, string aircraft = "Gunship")
    {
        Player.Start("MainMenu");
        AppLevelData.PlayerHelicopter = aircraft;
        Application.LoadLevel(index);
        Run("wait 0", "wait 0");
    }

    public void Dispose() => Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Exception") || l.StartsWith("GUI Error"));
}
