/*
 * Completes the bet-out of one bet: it finds the stored bet whose receipt equals
 * BetOutModel.Reciept, destroys its carousel view if it has one and removes it from the player's
 * list. It then hides the loader, refreshes the green button and queues the side-menu tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class BetOutSingleDoneCommand : Command
{
    #region Properties

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public DestroyMatchItemViewSignal DestroyMatchView { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public ShowToolTipSignal ShowToolTipSignal { get; set; }
    #endregion

    public override void Execute()
    {
        // First throws when no bet has this receipt, and a bet with a null Reciept checked before
        // a match also throws, so the receipt must still be in PlayerInfoModel.Bets.
        var betToRemove = PlayerInfoModel.Bets.First(match => match.Reciept.Equals(this.BetOutModel.Reciept));
        if (betToRemove.MatchView != null)
        {
            DestroyMatchView.Dispatch(betToRemove.MatchView);
        }
        
        // Remove takes out only the first entry equal to this bet; other bets sharing the receipt
        // stay.
        this.PlayerInfoModel.Bets.Remove(betToRemove);
        HideLoader();

        ChangeGreenButtonTextSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();
        ShowToolTipSignal.Dispatch(ToolTipTYPE.SIDEMENUOPEN);
    }

    private void HideLoader()
    {
        HideUiLoaderSignal.Dispatch();
    }
}
