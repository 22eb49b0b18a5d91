/*
 * Completes a bet-out of several bets at once. For every receipt in BetOutModel.RecieptsToBetOut
 * it destroys the matching carousel view, then removes those bets from the player's list,
 * refreshes the green button, queues the side-menu tooltip and hides the loader. Views are
 * destroyed before the bets are removed because finding each MatchView needs the stored bets.
 */
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class BetOutMultipleDoneCommand : Command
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
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public ShowToolTipSignal ShowToolTipSignal { get; set; }
    #endregion

    public override void Execute()
    {
        RemoveMatchViewsFromCarousel();
        RemoveBetsByReciepts();
        UpdateGreenButtonState();
        ShowToolTipSignal.Dispatch(ToolTipTYPE.SIDEMENUOPEN);
        HideLoader();
    }

    private void RemoveMatchViewsFromCarousel()
    {
        // Only the first stored bet with a given receipt has its view destroyed; a receipt with no
        // stored bet is skipped.
        foreach (string reciept in this.BetOutModel.RecieptsToBetOut)
        {
            foreach (BetModel bet in PlayerInfoModel.Bets)
            {
                if (bet.Reciept == reciept)
                {
                    DestroyMatchView.Dispatch(bet.MatchView);
                    break;
                }
            }
        }
    }


    private void RemoveBetsByReciepts()
    {
        foreach (string reciept in this.BetOutModel.RecieptsToBetOut)
        {
            // RemoveAll drops every bet with this receipt, duplicates included, and does nothing
            // when none match.
            this.PlayerInfoModel.Bets.RemoveAll(bet => bet.Reciept == reciept);
        }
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
