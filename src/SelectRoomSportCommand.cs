using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// A sport of the new room's screen was tapped: its matches, of all its countries and leagues.
/// </summary>
public class SelectRoomSportCommand : Command
{
    [Inject]
    public CreateRoomSportItemView Item { get; set; }

    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public ReloadRoomMatchesCommandSignal ReloadRoomMatchesCommandSignal { get; set; }

    public override void Execute()
    {
        CreateRoomModel.ActiveSport = Item.Sport;
        CreateRoomModel.ActiveCountry = CreateRoomModel.Countres.First();
        CreateRoomModel.ActiveLeague = CreateRoomModel.Leagues.First();
        ReloadRoomMatchesCommandSignal.Dispatch();
    }
}
