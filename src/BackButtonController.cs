using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The device's back button: each open screen adds its back action, and the button runs the one
/// added last.
/// </summary>
public class BackButtonController
{
    private static BackButtonController _instance;

    private readonly List<KeyValuePair<Action, string>> _actions = new List<KeyValuePair<Action, string>>();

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
    /// The action and the name of the screen it belongs to.
    /// </summary>
    public void AddBackAction(Action action, string owner)
    {
        _actions.Add(new KeyValuePair<Action, string>(action, owner));
    }

    public void RemoveBackAction(Action action)
    {
        _actions.RemoveAll(a => a.Key == action);
    }

    /// <summary>
    /// The back button was pressed.
    /// </summary>
    public void Back()
    {
        if (_actions.Count > 0)
        {
            _actions.Last().Key();
        }
    }
}
