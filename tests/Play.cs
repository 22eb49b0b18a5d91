using System.Linq;
using StandIn;
using StandIn.MatchHub;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, on a fresh engine, and reads what it shows.</summary>
public static class Play
{
    public static MatchHubServer Start(MatchHubServer server = null, float seconds = 5)
    {
        Engine.Reset();
        Host.Start(server);
        Engine.Run(seconds);
        return Host.Server;
    }

    /// <summary>The player starts the game again: same install, same server.</summary>
    public static void Restart()
    {
        Application.LoadLevel(0);
        Engine.Run(5);
    }

    /// <summary>Taps that match, then bets on its home side with a tap at the slider's middle.</summary>
    public static void BetHome(int matchId)
    {
        Host.Execute("click Match" + matchId);
        Engine.Run(1);
        Host.Execute("click BetHome");
        Host.Execute("click StakeSlider");
        Host.Execute("click BetInButton");
        Engine.Run(2);
    }

    public static T Get<T>(object name = null)
    {
        var root = Object.FindObjectOfType<GameRoot>();
        return ((MVCSContext)root.context).injectionBinder.GetInstance<T>(name);
    }

    public static string Label(string path)
    {
        return Host.Screen().Where(line => line.StartsWith(path + ": ")).Select(line => line.Substring(path.Length + 2)).FirstOrDefault();
    }

    public static bool Shown(string name)
    {
        return Engine.SceneObjects().Any(go => go.name == name && go.activeInHierarchy);
    }
}
