using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The cash-out page's button cashes the bet out; its star makes the team the bet is on a
/// favourite, or no longer one.
/// </summary>
public class BetOutContainerMediator : Mediator
{
    [Inject]
    public BetOutContainerView View { get; set; }

    [Inject]
    public BetOutSignal BetOutSignal { get; set; }

    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.BetOutButtonSignal.AddListener(BetOutSignal.Dispatch);
        View.FavoriteStarSignal.AddListener(ToggleFavorite);
    }

    public override void OnRemove()
    {
        View.BetOutButtonSignal.RemoveListener(BetOutSignal.Dispatch);
        View.FavoriteStarSignal.RemoveListener(ToggleFavorite);
    }

    private void ToggleFavorite()
    {
        var match = PopUpInfoModel.Match;
        var team = BetOutModel.OddSide == SelectedOddSideEnum.Home ? match.HomeTeam : BetOutModel.OddSide == SelectedOddSideEnum.Away ? match.AwayTeam : null;
        if (team != null)
        {
            Server.AddRemoveFavorite(team, PlayerInfoModel.IsTeamFavorite(team) ? FavoriteActionEnum.Remove : FavoriteActionEnum.Add);
        }
    }
}
