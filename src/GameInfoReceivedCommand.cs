using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Copies the game info reply onto the shared GameInfoModel, so that every holder sees it, and
/// tells the listeners.
/// </summary>
public class GameInfoReceivedCommand : Command
{
    [Inject]
    public object GameInfoJson { get; set; }

    [Inject]
    public GameInfoModel GameInfoModel { get; set; }

    [Inject]
    public GameInfoDownloadedSignal GameInfoDownloadedSignal { get; set; }

    public override void Execute()
    {
        var gameInfo = JsonMapper.ToObject<GameInfoModel>(JsonMapper.ToJson(GameInfoJson));

        foreach (var property in typeof(GameInfoModel).GetProperties())
        {
            property.SetValue(GameInfoModel, property.GetValue(gameInfo));
        }

        GameInfoDownloadedSignal.Dispatch();
    }
}
