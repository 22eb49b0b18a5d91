using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Replaces the match list with the server's matches, at most MAX_VISIBLE_MATCHES, their clocks
/// running; an empty list shows the "no matches" message unless NoMSGFT is set.
/// </summary>
public class FilterCreateMatchCommand : Command
{
    /// <summary>
    /// While set, an empty match list shows no message.
    /// </summary>
    public static bool NoMSGFT;

    [Inject]
    public object MatchesData { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public FilterClearMatchesSignal FilterClearMatchesSignal { get; set; }

    [Inject]
    public SetMatchTimerCommandSignal SetMatchTimerCommandSignal { get; set; }

    public override void Execute()
    {
        var matches = JsonMapper.ToObject<List<MatchModel>>(JsonMapper.ToJson(MatchesData));
        FilterModel.SetCurrentMatches(matches);
        FilterModel.MatchesLoaded();
        FilterClearMatchesSignal.Dispatch();

        foreach (var match in matches.Take(FilterConstants.MAX_VISIBLE_MATCHES))
        {
            SetMatchTimerCommandSignal.Dispatch(FilterModel.MatchContainer.AddMatch(match).timer, match);
        }

        FilterModel.NoMatchesMessage.Show(matches.Count == 0 && !NoMSGFT);
    }
}
