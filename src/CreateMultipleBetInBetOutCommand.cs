using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// The green button of the centred screen was tapped with those containers filled. While some of
/// them hold a match with no bet, each of those is bet (see BetOn); else their bets are cashed out.
/// </summary>
public class CreateMultipleBetInBetOutCommand : Command
{
    [Inject]
    public int[] Indexes { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    public override void Execute()
    {
        var containers = CarouselModel.ContainersList;
        var views = Indexes.Select(i => containers[i].MatchView).ToList();
        var screenNumber = CarouselModel.ActiveScreenNumber;

        ShowUILoaderSignal.Dispatch(string.Empty);
        if (CarouselModel.GetActiveGreenButton.IsBetIn)
        {
            Server.MakeBetInMultiple(Indexes.Where(i => string.IsNullOrEmpty(containers[i].MatchView.BetID))
                .Select(i => BetOn(containers[i], screenNumber, i + 1)).ToArray());
        }
        else
        {
            BetOutModel.RecieptsToBetOut = views.Select(v => v.BetID).ToList();
            Server.MakeBetOutMultiple(BetOutModel.RecieptsToBetOut);
        }
    }

    /// <summary>
    /// A bet of the level's minimum stake on the favourite (the lowest price) of the match's first
    /// market, placed in that container.
    /// </summary>
    private BetModel BetOn(ContainerView container, int screenNumber, int screenIndex)
    {
        var match = container.MatchView.Match;
        var odd = match.LiveOdds.First();
        var prices = new List<KeyValuePair<SelectedOddSideEnum, double>>
        {
            new KeyValuePair<SelectedOddSideEnum, double>(SelectedOddSideEnum.Home, odd.HomeOdd),
            new KeyValuePair<SelectedOddSideEnum, double>(SelectedOddSideEnum.Away, odd.AwayOdd),
        };
        if (odd.Format != OddsFormatEnum.ft2w)
        {
            prices.Add(new KeyValuePair<SelectedOddSideEnum, double>(SelectedOddSideEnum.Draw, odd.XOdd));
        }
        var favourite = prices.OrderBy(p => p.Value).First();
        return new BetModel
        {
            PlayerId = PlayerIdModel.GetPlayerId(),
            MatchId = match.MatchId.ToString(),
            OddType = odd.OddType,
            OddSubType = odd.OddSubType,
            OddSide = favourite.Key,
            TransactionOdd = favourite.Value,
            BetAmount = PlayerInfoModel.CurrentLevelDetails.MinimumBet,
            Location = new ScreenLocationModel { ScreenNumber = screenNumber, ScreenIndex = screenIndex },
        };
    }
}
