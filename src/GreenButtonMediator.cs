using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Keeps a screen's green button in step with its containers: it offers to bet the chosen
/// matches, or to cash out the placed bets, and it is enabled while the screen holds a match.
/// </summary>
public class GreenButtonMediator : Mediator
{
    [Inject]
    public GreenButtonView View { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    public override void OnRegister()
    {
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
    private bool IsBetIn
    {
        get { return View.Screen.Containers.Any(c => c.MatchView != null && string.IsNullOrEmpty(c.MatchView.BetID)); }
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
