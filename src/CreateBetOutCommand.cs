/*
 * Fills the popup's bet-out panel for one placed bet, but only when the popup is in the BetOut
 * state. It finds the bet by the carousel view's BetID, or by the push notification's receipt when
 * the popup has no match view. It copies stake, placed odd, receipt and location into BetOutModel
 * and takes the current odd for the bet's side from the match's live odds. FillShirt then shows a
 * team shirt or the draw art with the betters count from the match's bet stats. The panel gets its
 * values and a win or lose status, and live matches queue tooltips.
 */
using System.Linq;
using strange.extensions.command.impl;

public class CreateBetOutCommand : Command
{
    #region Properties

    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    [Inject]
    public PushNotificationModel PushNotificationModel { get; set; }

	[Inject]
    public Assets.Scripts.IOC.Signal.ShowToolTipSignal ShowToolTipSignal{ get; set; }

    #endregion

    public override void Execute()
    {
        if (PopUpInfoModel.BetState != PopUpInfoBetState.BetOut)
        {
            return;
        }

        //ActiveButtonBet
        if (PopUpInfoModel.MatchView != null)
        {
            // From the carousel the button is active while the view is unlocked; from a push
            // notification, while betting on the match is not stopped.
            PopUpInfoModel.View.BetOut.SetActivBetOut(!PopUpInfoModel.MatchView.IsLocked);
        }
        else
        {
            PopUpInfoModel.View.BetOut.SetActivBetOut(!PopUpInfoModel.Match.BetStop);
        }


        // With no stored bets only the close button is shown, and BetOutModel keeps its earlier
        // values.
        if (PlayerInfoModel.Bets.Count == 0)
        {
            PopUpInfoModel.View.BetOut.ShowCloseBtn();
            return;
        }

		BetModel bet;
        if (PopUpInfoModel.MatchView != null)//from carusel
        {
            // First throws when no stored bet matches the receipt, so the bet must still be in
            // PlayerInfoModel.Bets.
            bet = PlayerInfoModel.Bets.First(b => b.Reciept.Equals(PopUpInfoModel.MatchView.BetID));
        }
        else
        {
            //from push notification
            bet = PlayerInfoModel.Bets.First(b => b.Reciept.Equals(PushNotificationModel.Reciept));
        }

        // Picks the live odd matching the bet's type and subtype. When the live odds no longer
        // hold it, the bet's placed odd stands for the current one.
        OddModel oddModel = PopUpInfoModel.Match.LiveOdds.FirstOrDefault(o => o.OddType == bet.OddType && o.OddSubType == bet.OddSubType);

        BetOutModel.MatchId = PopUpInfoModel.Match.MatchId;
        BetOutModel.OddModel = oddModel;
        BetOutModel.Stake = bet.BetAmount;
        BetOutModel.PlacedOdd = bet.TransactionOdd;
        BetOutModel.Reciept = bet.Reciept;
        BetOutModel.ScreenLocation = bet.Location;

        // A side other than Home, Away or Draw leaves OddSide and CurrentOdd in BetOutModel as
        // they were before.
        switch (bet.OddSide)
        {
            case SelectedOddSideEnum.Home:
                BetOutModel.OddSide = SelectedOddSideEnum.Home;
                // For example, a Home bet placed at 2.0 whose live HomeOdd is now 1.8 shows
                // CurrentOdd 1.8; with no matching live odd it shows 2.0.
                BetOutModel.CurrentOdd = oddModel != null ? oddModel.HomeOdd : bet.TransactionOdd;
                break;

            case SelectedOddSideEnum.Away:
                BetOutModel.OddSide = SelectedOddSideEnum.Away;
                BetOutModel.CurrentOdd = oddModel != null ? oddModel.AwayOdd : bet.TransactionOdd;
                break;

            case SelectedOddSideEnum.Draw:
                BetOutModel.OddSide = SelectedOddSideEnum.Draw;
                BetOutModel.CurrentOdd = oddModel != null ? oddModel.XOdd : bet.TransactionOdd;
                break;
        }

        // FillShirt reads OddSide and OddModel, so it must run after they are set above.
        FillShirt();
        
        PopUpInfoModel.View.BetOut.ShowBetOutBtn();

        // The odd name is empty when no live odd matched the bet.
        PopUpInfoModel.View.BetOut.SetValueBetOut(BetOutModel.PlacedOdd, BetOutModel.ToWin, BetOutModel.CurrentOdd,
             BetOutModel.Stake,
             BetOutModel.ToBetOutValueAfterUpdate,
             BetOutModel.ToPercentAfterUpdated, oddModel != null ? oddModel.OddName : string.Empty, GetStatus());

        // The stream tooltip needs both a live match and a sport that SportTypes allows to show
        // the stream button.
        bool hasStreamLink = 
            PopUpInfoModel.Match.IsLive
            && SportTypes.CanShowStreamButton(PopUpInfoModel.Match.MatchSport.SportName);

        if (PopUpInfoModel.Match.IsLive)
        {
            ShowToolTipSignal.Dispatch(ToolTipTYPE.BETOUT);
        }

        if (hasStreamLink)
        {
            ShowToolTipSignal.Dispatch(ToolTipTYPE.STREAM);
        }
    }

    private string GetStatus()
    {
        // The sign of ToPercentAfterUpdated picks the status: negative gives lose, positive gives
        // win, and exactly zero gives an empty string.
        if (BetOutModel.ToPercentAfterUpdated < 0)
        {
            return "lose";
        }
        else if (BetOutModel.ToPercentAfterUpdated > 0)
        {
            return "win";
        }

        return string.Empty;
    }

    private void FillShirt()
    {
        var betOut = PopUpInfoModel.View.BetOut;
        betOut.HideDraw();
        betOut.ShowShirt();

        string teamName;
        TeamShirtModel shirt;
        // Stays 0 when no matching bet stat is found.
        int bettersNumber = 0;
        BetStatModel betStatModel = null;

        // Bet stats are used only when they belong to this popup's match and the bet's odd is
        // still among its live odds.
        if (ExtendedMatchModel.BetStats != null && ExtendedMatchModel.BetStats.Count > 0
            && PopUpInfoModel.Match.MatchId == ExtendedMatchModel.MatchId && BetOutModel.OddModel != null)
        {
            betStatModel = FindBetStatModel(ExtendedMatchModel.BetStats);

        }

        switch (BetOutModel.OddSide)
        {
            case SelectedOddSideEnum.Home:
                teamName = PopUpInfoModel.Match.HomeTeam.TeamName;
                shirt = PopUpInfoModel.Match.HomeTeam.HomeTeamShirt;
                if (betStatModel != null)
                {
                    bettersNumber = betStatModel.HomeBetters;
                }
                break;

            case SelectedOddSideEnum.Away:
                teamName = PopUpInfoModel.Match.AwayTeam.TeamName;
                shirt = PopUpInfoModel.Match.AwayTeam.HomeTeamShirt;
                if (betStatModel != null)
                {
                    bettersNumber = betStatModel.AwayBetters;
                }
                break;

            // Draw and any other side show the draw art instead of a shirt and return early, so
            // betOut.FillShirt is called only for Home and Away.
            default:
                betOut.ShowDraw();
                betOut.HideShirt();
                if (betStatModel != null)
                {
                    bettersNumber = betStatModel.DrawBetters;
                }
                return;
        }

        betOut.FillShirt(shirt, teamName, bettersNumber);
    }

    private BetStatModel FindBetStatModel(System.Collections.Generic.List<BetStatModel> stats)
    {
        foreach (BetStatModel model in stats)
        {
            // Returns the first stat whose type and subtype both equal the live odd's; with none
            // it returns null and the betters count stays 0.
            if (model.OddType == BetOutModel.OddModel.OddType)
            {
                if (model.OddSubType == BetOutModel.OddModel.OddSubType)
                {
                    return model;
                }
            }
        }

        return null;
    }
}
