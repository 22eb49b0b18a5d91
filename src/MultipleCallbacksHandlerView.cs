using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Queues the live match and odds pushes from the server and hands them on in the next Update, in
/// the order they came.
/// </summary>
public class MultipleCallbacksHandlerView : View
{
    public static MultipleCallbacksHandlerView Instance;

    private readonly Queue<object[]> _matchCallbacks = new Queue<object[]>();
    private readonly Queue<object[]> _oddsCallbacks = new Queue<object[]>();

    [Inject]
    public OnReceiveMatchesUpdateSignal OnReceiveMatchesUpdateSignal { get; set; }

    [Inject]
    public UpdateOddsSignal UpdateOddsSignal { get; set; }

    protected override void Awake()
    {
        Instance = this;
        base.Awake();
    }

    public void AddMatchCallback(object[] arguments)
    {
        _matchCallbacks.Enqueue(arguments);
    }

    public void AddOddsCallback(object[] arguments)
    {
        _oddsCallbacks.Enqueue(arguments);
    }

    /// <summary>
    /// Drops every push still waiting.
    /// </summary>
    public void Clean()
    {
        _matchCallbacks.Clear();
        _oddsCallbacks.Clear();
    }

    void Update()
    {
        while (_matchCallbacks.Count > 0)
        {
            OnReceiveMatchesUpdateSignal.Dispatch(_matchCallbacks.Dequeue());
        }
        while (_oddsCallbacks.Count > 0)
        {
            UpdateOddsSignal.Dispatch(_oddsCallbacks.Dequeue());
        }
    }
}
