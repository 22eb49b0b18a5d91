/*
 * Sets up the cash-out page: OnRegister initializes the view, forwards its button to BetOutSignal
 * and hooks the star, odd-update and popup-complete handlers, and OnRemove detaches each of them.
 * Every handler first checks IsCashOut, so it does nothing unless the popup is open on its bet-out
 * page. The odd and betters handlers also need the event to concern the bet's own match.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The cash-out page's button cashes the bet out; its star makes the team the bet is on a
/// favourite, or no longer one; a new price of the bet's odd reprices the page, and the match's
/// stats give its betters.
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

    [Inject]
    public MatchOddsUpdatedSignal MatchOddsUpdatedSignal { get; set; }

    [Inject]
    public PopUpInfoCreatingCompleteSignal PopUpInfoCreatingCompleteSignal { get; set; }

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.BetOutButtonSignal.AddListener(BetOutSignal.Dispatch);
        View.FavoriteStarSignal.AddListener(ToggleFavorite);
        MatchOddsUpdatedSignal.AddListener(UpdateOdds);
        PopUpInfoCreatingCompleteSignal.AddListener(UpdateBetters);
    }

    public override void OnRemove()
    {
        // Each listener added in OnRegister is taken off here. A listener left behind would stay
        // on the injected signal after this mediator is removed.
        View.BetOutButtonSignal.RemoveListener(BetOutSignal.Dispatch);
        View.FavoriteStarSignal.RemoveListener(ToggleFavorite);
        MatchOddsUpdatedSignal.RemoveListener(UpdateOdds);
        PopUpInfoCreatingCompleteSignal.RemoveListener(UpdateBetters);
    }

    private bool IsCashOut
    {
        // This is false while the popup is closed or on its bet-in page.
        get { return PopUpInfoModel.PopUpIsOpen && PopUpInfoModel.BetState == PopUpInfoBetState.BetOut; }
    }

    private void UpdateOdds(int matchId, OddModel odd)
    {
        var placed = BetOutModel.OddModel;
        // Only a new price for the bet's match with the same odd type and subtype reprices the
        // page. With no placed odd there is nothing to compare.
        if (!IsCashOut || matchId != BetOutModel.MatchId || placed == null || odd.OddType != placed.OddType || odd.OddSubType != placed.OddSubType)
        {
            return;
        }
        BetOutModel.UpdateCurrentOdd(odd);
        // The sign picks the style: for example -12 gives "lose", 5 gives "win" and 0 gives an
        // empty string.
        int percent = BetOutModel.ToPercentAfterUpdated;
        View.SetValueBetOut(BetOutModel.PlacedOdd, BetOutModel.ToWin, BetOutModel.CurrentOdd, BetOutModel.Stake,
            BetOutModel.ToBetOutValueAfterUpdate, percent, odd.OddName, percent < 0 ? "lose" : percent > 0 ? "win" : string.Empty);
    }

    /// <summary>
    /// The match's stats came after the page was filled: the shirt shows the server's betters of
    /// the bet's side (the draw shows none).
    /// </summary>
    private void UpdateBetters()
    {
        var placed = BetOutModel.OddModel;
        var stats = ExtendedMatchModel.BetStats;
        // This is null when the page isn't cashing out, there is no placed odd, no stats have come
        // yet, or the stats are for another match. Otherwise it is the first stat with the placed
        // odd's type and subtype.
        var stat = !IsCashOut || placed == null || stats == null || ExtendedMatchModel.MatchId != BetOutModel.MatchId ? null
            : stats.FirstOrDefault(s => s.OddType == placed.OddType && s.OddSubType == placed.OddSubType);
        if (stat != null && BetOutModel.OddSide != SelectedOddSideEnum.Draw)
        {
            View.SetBetters(BetOutModel.OddSide == SelectedOddSideEnum.Home ? stat.HomeBetters : stat.AwayBetters);
        }
    }

    private void ToggleFavorite()
    {
        if (!IsCashOut)
        {
            return;
        }
        var match = PopUpInfoModel.Match;
        // A draw bet leaves no team, so the star does nothing.
        var team = BetOutModel.OddSide == SelectedOddSideEnum.Home ? match.HomeTeam : BetOutModel.OddSide == SelectedOddSideEnum.Away ? match.AwayTeam : null;
        if (team != null)
        {
            // If the team is already a favourite it is removed; otherwise it is added.
            Server.AddRemoveFavorite(team, PlayerInfoModel.IsTeamFavorite(team) ? FavoriteActionEnum.Remove : FavoriteActionEnum.Add);
        }
    }
}
