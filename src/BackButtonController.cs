using System;
using System.Collections.Generic;

/// <summary>
/// The device's back button: each open screen adds its back action and removes it when it closes.
/// </summary>
public class BackButtonController
{
    private static BackButtonController _instance;

    private readonly List<Action> _actions = new List<Action>();

    public static BackButtonController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BackButtonController();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The action of the screen of that name.
    /// </summary>
    public void AddBackAction(Action action, string owner)
    {
        _actions.Add(action);
    }

    public void RemoveBackAction(Action action)
    {
        _actions.RemoveAll(a => a == action);
    }
}
