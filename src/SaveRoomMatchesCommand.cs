using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Keeps the matches a new room can be on, chooses the default one and shows them.
/// </summary>
public class SaveRoomMatchesCommand : Command
{
    [Inject]
    public object DataParameter { get; set; }

    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public CreateRoomMatchesSignal CreateRoomMatchesSignal { get; set; }

    public override void Execute()
    {
        CreateRoomModel.Matches = JsonMapper.ToObject<List<MatchModel>>(JsonMapper.ToJson(DataParameter));
        CreateRoomModel.CurrentMatch = CreateRoomModel.DefaultMatch;
        CreateRoomModel.NeedToReloadMatches = false;
        CreateRoomMatchesSignal.Dispatch();
    }
}
