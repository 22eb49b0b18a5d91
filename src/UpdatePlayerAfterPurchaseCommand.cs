using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// The server credited a purchase: the player is updated and the purchase loader goes.
/// </summary>
public class UpdatePlayerAfterPurchaseCommand : Command
{
    [Inject]
    public object Reply { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    public override void Execute()
    {
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = JsonMapper.ToObject<PlayerInfoModel>(JsonMapper.ToJson(Reply)) });
        HideUILoaderSignal.Dispatch();
    }
}
