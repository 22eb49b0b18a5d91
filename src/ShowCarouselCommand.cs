using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Opens the carousel of a match type: the loader shows while its filters are asked for.
/// </summary>
public class ShowCarouselCommand : Command
{
    [Inject]
    public MatchTypeEnum MatchType { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public HideLobbySignal HideLobbySignal { get; set; }

    public override void Execute()
    {
        CarouselModel.CarouselType = MatchType;
        ShowUILoaderSignal.Dispatch(string.Empty);
        HideLobbySignal.Dispatch();
        Server.GetAllFilters(MatchType);
    }
}
