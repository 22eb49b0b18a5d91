using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Puts a match of the match list into the first empty container of the centred carousel screen
/// and opens it there; with no empty container nothing happens.
/// </summary>
public class CloneMatchItemViewCommand : Command
{
    [Inject]
    public MatchItemView MatchView { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public SetMatchTimerCommandSignal SetMatchTimerCommandSignal { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    public override void Execute()
    {
        var container = CarouselModel.ContainersList.FirstOrDefault(c => c.MatchView == null);
        if (container == null)
        {
            return;
        }

        var view = MatchItemView.Create(container.gameObject, MatchView.Match);
        view.Container = container;
        container.MatchView = view;
        SetMatchTimerCommandSignal.Dispatch(view.timer, view.Match);
        ChangeGreenButtonTextSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();
        view.GetComponent<MatchItemMediator>().OnClick();
    }
}
