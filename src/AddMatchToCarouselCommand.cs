using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Puts a placed bet's match into the carousel container of the bet's location, unless the
/// container holds that match already.
/// </summary>
public class AddMatchToCarouselCommand : Command
{
    [Inject]
    public string Reciept { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public SetMatchTimerCommandSignal SetMatchTimerCommandSignal { get; set; }

    public override void Execute()
    {
        var bet = PlayerInfoModel.Bets.FirstOrDefault(b => b.Reciept == Reciept);
        if (bet == null)
        {
            return;
        }

        // Screen number and index are 1-based.
        var container = CarouselModel.Screens[bet.Location.ScreenNumber - 1].Containers[bet.Location.ScreenIndex - 1];
        if (container.MatchView != null && container.MatchView.MatchId == bet.MatchObj.MatchId)
        {
            return;
        }

        var view = MatchItemView.Create(container.gameObject, bet.MatchObj);
        view.BetID = bet.Reciept;
        view.Container = container;
        container.MatchView = view;
        bet.MatchView = view;
        SetMatchTimerCommandSignal.Dispatch(view.timer, bet.MatchObj);
    }
}
