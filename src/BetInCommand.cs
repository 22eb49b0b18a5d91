using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Completes the bet of the open popup (match, market, player and its place on the carousel, with
/// the lucky animation running there) and places it with the server.
/// </summary>
public class BetInCommand : Command
{
    [Inject]
    public BetInModel BetInModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    public override void Execute()
    {
        var bet = BetInModel.BetModel;
        bet.MatchId = PopUpInfoModel.Match.MatchId.ToString();
        bet.OddType = BetInModel.SelectedOdd.OddType;
        bet.OddSubType = BetInModel.SelectedOdd.OddSubType;
        bet.PlayerId = PlayerIdModel.GetPlayerId();
        bet.Location = Location(PopUpInfoModel.MatchView.Container);

        ShowUILoaderSignal.Dispatch(string.Empty);
        Server.MakeBetInSingle();
    }

    /// <summary>
    /// The 1-based screen and place of the container; a multiplier or lucky bet when the lucky
    /// animation is on it.
    /// </summary>
    private ScreenLocationModel Location(ContainerView container)
    {
        var screen = CarouselModel.Screens.First(s => s.Containers.Contains(container));
        var location = new ScreenLocationModel
        {
            ScreenNumber = CarouselModel.Screens.IndexOf(screen) + 1,
            ScreenIndex = screen.Containers.IndexOf(container) + 1,
        };
        var animation = CarouselModel.AnimationView;
        if (animation != null && animation.Container == container)
        {
            location.IsMultiplier = animation.Type == AnimationType.Multiply2X || animation.Type == AnimationType.Multiply4X;
            location.Multiplier = animation.Type == AnimationType.Multiply4X ? 4 : animation.Type == AnimationType.Multiply2X ? 2 : 0;
            location.IsLuckyBet = animation.Type == AnimationType.LuckyBet;
        }
        return location;
    }
}
