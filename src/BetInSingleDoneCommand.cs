/*
 * Finishes placing a single bet: it advances the single-bet counter for funnel analytics, stores
 * the bet from BetInModel.BetModel in the player's bet list and sends lock signals for the match
 * view. It then fires the odds animation, refreshes the green button and hides the loader, calls
 * the match item mediator's OnClick and queues three tooltips. The receipt in PlayerInfoModel ties
 * the view's BetID, the lock signals and the stored bet together.
 */
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class BetInSingleDoneCommand : Command
{
    #region Properties
    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public BetInModel BetInModel { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public UpdateOddsAnimationFirstTimeSignal UpdateOddsAnimationFirstTimeSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

    [Inject]
    public LockBetViewSignal LockBetViewSignal { get; set; }

    [Inject]
    public ShowToolTipSignal ShowToolTipSignal { get; set; }
    #endregion

    public override void Execute()
    {

        // The counter is read and advanced in one call; only the exact counts 1, 5 and 10 send a
        // funnel event, and any other count sends nothing.
        int count = AppModel.GetAndUpdateCountSingleBets();

        if (count == 10)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_10_Bet", AnalyticConstants.EVENT_ID);
        }
        else if (count == 5)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_5_Bet", AnalyticConstants.EVENT_ID);
        }
        else if (count == 1)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_Bet", AnalyticConstants.EVENT_ID);
        }

        AddBetToBetList();
        ShowOddsAnimationForMatch();
        UpdateGreenButtonState();
        HideLoader();
        // Reaches the MatchItemMediator on the popup's match view, so PopUpInfoModel.MatchView
        // must be set here, as AddBetToBetList also requires.
        this.PopUpInfoModel.MatchView.gameObject.GetComponent<MatchItemMediator>().OnClick();
        ShowToolTipSignal.Dispatch(ToolTipTYPE.MEGAWIN);
        ShowToolTipSignal.Dispatch(ToolTipTYPE.CAROUSEL);
        ShowToolTipSignal.Dispatch(ToolTipTYPE.BEFORE_MEGA);
    }

    private void AddBetToBetList()
    {
        // The receipt goes both into the bet and into the view's BetID, so CreateBetOutCommand can
        // later find this bet from the carousel view.
        BetInModel.BetModel.PlayerId = PlayerIdModel.GetPlayerId();
        BetInModel.BetModel.MatchView = this.PopUpInfoModel.MatchView;
        BetInModel.BetModel.Reciept = this.PlayerInfoModel.Reciept;
        this.PopUpInfoModel.MatchView.BetID = PlayerInfoModel.Reciept;
        //Lock the match now and again close to its start
        TimeSpan lockTime = new TimeSpan(0, 0, 10);
        LockBetViewSignal.Dispatch(this.PopUpInfoModel.MatchView.BetID, TimeSpan.Zero, lockTime);
        // MatchDate is compared with UTC now, so it must be in UTC. For example, a match 60 s away
        // gives 50 s, so the second lock starts 10 s before kick-off and lasts 10 s; a match under
        // 10 s away or already started gets only the immediate lock.
        TimeSpan unlockTime = this.PopUpInfoModel.Match.MatchDate - DateTime.Now.ToUniversalTime() - lockTime;
        if (unlockTime > TimeSpan.Zero)
        {
            LockBetViewSignal.Dispatch(this.PopUpInfoModel.MatchView.BetID, unlockTime, lockTime);
        }

        // The list is created on the first bet so the Add below never runs on null.
        if (PlayerInfoModel.Bets == null)
        {
            PlayerInfoModel.Bets = new List<BetModel>();
        }

        var betModel = BetInModel.BetModel;
        betModel.MatchObj = this.PopUpInfoModel.Match;
        PlayerInfoModel.Bets.Add(betModel);
        // ChangeGreenButtonTextSignal fires here and again in UpdateGreenButtonState, so listeners
        // receive it twice per bet.
        ChangeGreenButtonTextSignal.Dispatch();
    }

    private void ShowOddsAnimationForMatch()
    {
        UpdateOddsAnimationFirstTimeSignal.Dispatch();
    }

    private void UpdateGreenButtonState()
    {
        ChangeGreenButtonTextSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();
    }

    private void HideLoader()
    {
        HideUiLoaderSignal.Dispatch();
    }
}
