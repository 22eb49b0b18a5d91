/*
 * Builds one match query from the filter and carousel models and, when the server returns matches,
 * passes them on through the filter signal. The request type is settled by overwriting it in
 * order: all or sport first, then country, then league. The narrowest filter that is set wins.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Asks the server for the matches of the filter state: the league,
/// else the country, else the sport, else all; of the chosen status.
/// </summary>
public class ReloadCarouselMatchesCommand : Command
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public FilterCreateMatchSignal FilterCreateMatchSignal { get; set; }

    public override void Execute()
    {
        FilterModel.StartLoading();

        var request = new GetMatchesByFilterRequest
        {
            MatchType = CarouselModel.CarouselType,
            MatchStatus = FilterModel.MatchStatus,
            SportId = FilterModel.ActiveSport.SportId,
            RequestType = FilterModel.ActiveSport == FilterConstants.ALL_SPORTS ? GetMatchesByFilterType.All : GetMatchesByFilterType.SportModel,
        };
        // When both a country and a league are set, the type ends as LeagueModel and the CountryId
        // is still sent.
        if (FilterModel.ActiveCountry != null)
        {
            request.CountryId = FilterModel.ActiveCountry.CountryId;
            request.RequestType = GetMatchesByFilterType.CountryModel;
        }
        if (FilterModel.ActiveLeague != null)
        {
            request.LeagueId = FilterModel.ActiveLeague.LeagueId;
            request.RequestType = GetMatchesByFilterType.LeagueModel;
        }

        Server.GetMatchesByFilter(request, (hub, message, result) =>
        {
            // A null result dispatches nothing, so no matches are created.
            if (result.ReturnValue != null)
            {
                FilterCreateMatchSignal.Dispatch(result.ReturnValue);
            }
        });
    }
}
