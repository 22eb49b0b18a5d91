using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Shows the set score of its match whenever that match is updated.
/// </summary>
public class TennisScoreMediator : Mediator
{
    [Inject]
    public TennisScoreView View { get; set; }

    [Inject]
    public TennisScoreViewUpdateSignal TennisScoreViewUpdateSignal { get; set; }

    public override void OnRegister()
    {
        TennisScoreViewUpdateSignal.AddListener(UpdateScore);
    }

    public override void OnRemove()
    {
        TennisScoreViewUpdateSignal.RemoveListener(UpdateScore);
    }

    private void UpdateScore(MatchModel match)
    {
        if (match.MatchId == View.MatchId)
        {
            View.SetScore(match.SetScore);
        }
    }
}
