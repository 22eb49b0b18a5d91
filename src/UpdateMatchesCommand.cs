using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Applies pushed match updates to every copy of each match the game holds (match list, bets,
/// carousel, popup, room list) and tells the listeners.
/// </summary>
public class UpdateMatchesCommand : Command
{
    [Inject]
    public object[] Arguments { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public UpdateMatchSignal UpdateMatchSignal { get; set; }

    public override void Execute()
    {
        foreach (var update in JsonMapper.ToObject<List<MatchBroadcastModel>>(JsonMapper.ToJson(Arguments[0])))
        {
            var copies = Copies(FilterModel, PlayerInfoModel, PopUpInfoModel, CarouselModel, update.Data.MatchId);
            var rooms = (MPFilterModel.CurrentRooms ?? new List<MultiplayerRoomModel>()).Select(r => r.RoomMatch).Where(m => m.MatchId == update.Data.MatchId);
            foreach (var match in copies.Concat(rooms))
            {
                match.UpdateMatch(update.Data);
            }
            UpdateMatchSignal.Dispatch(copies.FirstOrDefault() ?? update.Data);
        }
    }

    /// <summary>
    /// Every copy of that match: in the match list, in the player's bets, on the carousel and in the
    /// popup.
    /// </summary>
    internal static List<MatchModel> Copies(FilterModel filterModel, PlayerInfoModel playerInfoModel, PopUpInfoModel popUpInfoModel, CarouselModel carouselModel, int matchId)
    {
        var all = (filterModel.CurrentMatches ?? new List<MatchModel>())
            .Concat(playerInfoModel.Bets.Select(b => b.MatchObj))
            .Concat(carouselModel.Screens.SelectMany(s => s.Containers).Where(c => c.MatchView != null).Select(c => c.MatchView.Match))
            .Concat(new[] { popUpInfoModel.Match });
        return all.Where(m => m != null && m.MatchId == matchId).Distinct().ToList();
    }
}
