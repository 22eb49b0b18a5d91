using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Opens the match popup for a tapped match: fills the popup model, starts a fresh bet, adds a
/// bet-type row per live odd and asks for the match's stats; closes it on its close button, and
/// when the server settles the bet it shows.
/// </summary>
public class PopUpInfoContainerMediator : Mediator
{
    [Inject]
    public PopUpInfoContainerView View { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public BetInModel BetInModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public PopUpInfoOpenSignal PopUpInfoOpenSignal { get; set; }

    [Inject]
    public PopUpInfoCloseSignal PopUpInfoCloseSignal { get; set; }

    [Inject]
    public AddOddToBetContainerSignal AddOddToBetContainerSignal { get; set; }

    [Inject]
    public PopUpInfoFilledSignal PopUpInfoFilledSignal { get; set; }

    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public MakeServerBetOutIfPopUpActiveSignal MakeServerBetOutIfPopUpActiveSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        PopUpInfoModel.View = View;
        PopUpInfoModel.HeadToHeadView = View.HeadToHead;
        View.CloseSignal.AddListener(PopUpInfoCloseSignal.Dispatch);
        PopUpInfoOpenSignal.AddListener(Open);
        PopUpInfoCloseSignal.AddListener(Close);
        MakeServerBetOutIfPopUpActiveSignal.AddListener(CloseSettled);
        View.Hide();
    }

    public override void OnRemove()
    {
        View.CloseSignal.RemoveListener(PopUpInfoCloseSignal.Dispatch);
        PopUpInfoOpenSignal.RemoveListener(Open);
        PopUpInfoCloseSignal.RemoveListener(Close);
        MakeServerBetOutIfPopUpActiveSignal.RemoveListener(CloseSettled);
    }

    private void Open(MatchModel match, MatchItemView matchView, PopUpInfoBetState state, BetModel bet)
    {
        if (PopUpInfoModel.PopUpIsOpen)
        {
            PopUpInfoCloseSignal.Dispatch();
        }

        PopUpInfoModel.Match = match;
        PopUpInfoModel.MatchView = matchView;
        PopUpInfoModel.BetState = state;
        PopUpInfoModel.WasTimeOut = false;
        PopUpInfoModel.PopUpIsOpen = true;
        // The bet placed last stays in the bets list; this popup starts a new one.
        BetInModel.BetModel = null;
        BetInModel.SelectedOdd = null;

        View.Show(state);
        foreach (var odd in match.LiveOdds)
        {
            AddOddToBetContainerSignal.Dispatch(odd);
        }
        PopUpInfoFilledSignal.Dispatch();
        Server.GetExtendedMatchInfo(match.MatchId, false);
    }

    private void Close()
    {
        PopUpInfoModel.PopUpIsOpen = false;
        View.HeadToHead.Clear();
        View.Hide();
    }

    /// <summary>
    /// The server settled the bet this popup cashes out: there is nothing left to cash out.
    /// </summary>
    private void CloseSettled(string reciept, int winLossSize)
    {
        if (PopUpInfoModel.PopUpIsOpen && PopUpInfoModel.BetState == PopUpInfoBetState.BetOut && BetOutModel.Reciept == reciept)
        {
            PopUpInfoCloseSignal.Dispatch();
        }
    }
}
