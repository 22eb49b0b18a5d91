using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Reads the new room's filters (the first element of the reply), chooses the default sport and
/// all its countries and leagues, and shows the sports and their matches.
/// </summary>
public class CreateRoomFiltersCommand : Command
{
    [Inject]
    public object DataParameter { get; set; }

    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public CreateRoomSportsSignal CreateRoomSportsSignal { get; set; }

    [Inject]
    public ReloadRoomMatchesCommandSignal ReloadRoomMatchesCommandSignal { get; set; }

    public override void Execute()
    {
        JsonData data = JsonMapper.ToObject(JsonMapper.ToJson(DataParameter));
        CreateRoomModel.AllFilters = JsonMapper.ToObject<List<FilterSportModel>>(data[0].ToJson());
        CreateRoomModel.SetDefaultState();
        CreateRoomSportsSignal.Dispatch();
        ReloadRoomMatchesCommandSignal.Dispatch();
    }
}
