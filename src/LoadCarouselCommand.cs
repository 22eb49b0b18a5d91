using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Reads the carousel's filters (the first element of the reply), shows the carousel with the
/// placed bets of its type in their containers, and builds the filter bar and the favourites'
/// sports anew. With no filters the
/// carousel stays closed and a message says so.
/// </summary>
public class LoadCarouselCommand : Command
{
    [Inject]
    public object DataParameter { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    [Inject]
    public ShowUIMessageSignal ShowUIMessageSignal { get; set; }

    [Inject]
    public SetActiveСarouselSignal SetActiveСarouselSignal { get; set; }

    [Inject]
    public CarouselIsActiveSignal CarouselIsActiveSignal { get; set; }

    [Inject]
    public AddMatchToCarouselSignal AddMatchToCarouselSignal { get; set; }

    [Inject]
    public FilterCreateSportSignal FilterCreateSportSignal { get; set; }

    [Inject]
    public StartLuckyAnimationSignal StartLuckyAnimationSignal { get; set; }

    [Inject]
    public FavoritesCreateSportSignal FavoritesCreateSportSignal { get; set; }

    [Inject]
    public FavoritesModel FavoritesModel { get; set; }

    public override void Execute()
    {
        JsonData data = JsonMapper.ToObject(JsonMapper.ToJson(DataParameter));
        var filters = JsonMapper.ToObject<List<FilterSportModel>>(data[0].ToJson());

        HideUILoaderSignal.Dispatch();
        if (filters.Count == 0)
        {
            ShowUIMessageSignal.Dispatch(Localization.Get("PopUp_General_CannotDisplayMatches"), UILockerState.Informative);
            return;
        }

        FilterModel.SetAllFilters(filters);
        SetActiveСarouselSignal.Dispatch(true);
        CarouselIsActiveSignal.Dispatch(true);

        foreach (var bet in PlayerInfoModel.Bets)
        {
            if (bet.MatchObj.MatchType == CarouselModel.CarouselType)
            {
                AddMatchToCarouselSignal.Dispatch(bet.Reciept);
            }
        }

        FilterCreateSportSignal.Dispatch();
        NGUITools.DestroyChildren(FavoritesModel.SportContainer.transform);
        FavoritesCreateSportSignal.Dispatch();

        if (CarouselModel.IsLuckyBetOn)
        {
            StartLuckyAnimationSignal.Dispatch();
        }
    }
}
