// The start: does the engine's part and no more. It sets the game-server stand-in behind the
// SignalR stand-in, loads the scene and runs frames as its input lines ask:
//   click NAME, swipe NAME, wait SECONDS, screen, server METHOD ARGS, friend ID NAME,
//   push KEY=VALUE... MESSAGE, pause, resume, quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using StandIn.MatchHub;
using StandIn.SignalR;
using UnityEngine;

public static class Host
{
    public static MatchHubServer Server { get; private set; }

    /// <summary>A fresh start of the game against that server (a new one when none is given).</summary>
    public static void Start(MatchHubServer server = null)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Server = server ?? new MatchHubServer();
        HubHost.Server = Server;
        Application.LoadLevel(0);
    }

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            foreach (var output in Execute(line)) Console.WriteLine(output);
        }
        Execute("quit");
    }

    /// <summary>Runs one input line; returns what it prints.</summary>
    public static IEnumerable<string> Execute(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return new string[0];
        var rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click": return Click(rest);
            case "wait": Engine.Run(float.Parse(rest)); break;
            case "screen": return Screen();
            case "server": return CallServer(words.Skip(1).ToArray());
            case "swipe":
                var card = Engine.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == rest);
                if (card == null) return new[] { "no active object " + rest };
                UICamera.Drag(card, 800);
                break;
            case "push":
                OneSignal.Notify(string.Join(" ", words.Skip(1).Where(w => !w.Contains('='))),
                    words.Skip(1).Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => (object)w.Substring(w.IndexOf('=') + 1).Replace('_', ' ')));
                break;
            case "friend": Facebook.Unity.FB.Friends.Add(new KeyValuePair<string, string>(words[1], string.Join(" ", words.Skip(2)))); break;
            case "pause": Engine.Broadcast("OnApplicationPause", true); break;
            case "resume": Engine.Broadcast("OnApplicationPause", false); break;
            case "quit": Engine.Broadcast("OnApplicationQuit"); break;
            default: return new[] { "unknown input: " + line };
        }
        return new string[0];
    }

    /// <summary>Taps the first active object of that name: its button or trigger, then OnClick.</summary>
    public static IEnumerable<string> Click(string name)
    {
        var target = Engine.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        if (target == null) return new[] { "no active object " + name };
        foreach (var button in target.GetComponentsInChildren<UIButton>().Where(b => b.gameObject == target)) button.Click();
        foreach (var trigger in target.GetComponentsInChildren<UIEventTrigger>().Where(t => t.gameObject == target)) EventDelegate.Execute(trigger.onClick);
        target.SendMessage("OnClick");
        return new string[0];
    }

    /// <summary>Each active label: its object path and text.</summary>
    public static IEnumerable<string> Screen()
    {
        return Engine.SceneObjects()
            .Where(go => go.activeInHierarchy)
            .SelectMany(go => go.GetComponentsInChildren<UILabel>().Where(l => l.gameObject == go && l.enabled))
            .Select(label => Path(label.transform) + ": " + label.text)
            .ToList();
    }

    public static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    private static IEnumerable<string> CallServer(string[] words)
    {
        var method = typeof(MatchHubServer).GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
        if (method == null) return new[] { "no server method " + string.Join(" ", words) };
        try
        {
            var args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            var result = method.Invoke(Server, args);
            return result == null ? new string[0] : new[] { result.ToString() };
        }
        catch (Exception e)
        {
            return new[] { "server " + string.Join(" ", words) + " failed: " + (e.InnerException ?? e).Message };
        }
    }
}
