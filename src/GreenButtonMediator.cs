using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Keeps a screen's green button in step with its containers: it offers to bet the chosen
/// matches, or to cash out the placed bets, and it is enabled while the screen holds a match. Its
/// tap does it for the screen's filled containers.
/// </summary>
public class GreenButtonMediator : Mediator
{
    [Inject]
    public GreenButtonView View { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public CreateMultipleBetInBetOutSignal CreateMultipleBetInBetOutSignal { get; set; }

    public override void OnRegister()
    {
        EventDelegate.Set(View.Button.onClick, BetOrCashOutAll);
        ChangeGreenButtonTextSignal.AddListener(ChangeText);
        UpdateGreenButtonStatusSignal.AddListener(UpdateStatus);
    }

    public override void OnRemove()
    {
        ChangeGreenButtonTextSignal.RemoveListener(ChangeText);
        UpdateGreenButtonStatusSignal.RemoveListener(UpdateStatus);
    }

    /// <summary>
    /// True when the screen holds matches that have no bet yet.
    /// </summary>
    public bool IsBetIn
    {
        get { return View.Screen.Containers.Any(c => c.MatchView != null && string.IsNullOrEmpty(c.MatchView.BetID)); }
    }

    /// <summary>
    /// The indexes of the screen's containers that hold a match.
    /// </summary>
    private void BetOrCashOutAll()
    {
        var containers = View.Screen.Containers;
        CreateMultipleBetInBetOutSignal.Dispatch(Enumerable.Range(0, containers.Count).Where(i => containers[i].MatchView != null).ToArray());
    }

    private void ChangeText()
    {
        bool anyBet = View.Screen.Containers.Any(c => c.MatchView != null && !string.IsNullOrEmpty(c.MatchView.BetID));
        View.Label.text = IsBetIn || !anyBet ? "Bet all" : "Cash out all";
    }

    private void UpdateStatus()
    {
        View.Button.isEnabled = View.Screen.Containers.Any(c => c.MatchView != null);
    }
}
