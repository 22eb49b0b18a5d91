using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Rebuilds the sport filter bar, with an "all sports" item in front, and selects the default
/// sport (else the first).
/// </summary>
public class FilterCreateSportCommand : Command
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public FilterSportOnClickSignal FilterSportOnClickSignal { get; set; }

    public override void Execute()
    {
        FilterModel.SportContainer.Clear();

        var sports = new[] { FilterConstants.ALL_SPORTS }.Concat(FilterModel.AllFilters.Select(f => f.FilterSportType));
        var items = sports.Select(sport =>
        {
            var item = FilterModel.SportContainer.AddItem().GetComponent<FilterSportItemView>();
            item.Init(sport);
            return item;
        }).ToList();

        FilterSportOnClickSignal.Dispatch(items.FirstOrDefault(i => i.Sport.SportName == FilterConstants.DEFAULT_SPORT) ?? items.First());
    }
}
