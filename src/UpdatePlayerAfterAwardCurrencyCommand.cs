using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// A bonus or award was credited: the player is updated (its bonus times too), and the listeners of
/// a loaded player learn it.
/// </summary>
public class UpdatePlayerAfterAwardCurrencyCommand : Command
{
    [Inject]
    public object Reply { get; set; }

    [Inject]
    public BonusTypeEnum BonusType { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public GetPlayerInfoDoneSignal GetPlayerInfoDoneSignal { get; set; }

    public override void Execute()
    {
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = JsonMapper.ToObject<PlayerInfoModel>(JsonMapper.ToJson(Reply)) });
        GetPlayerInfoDoneSignal.Dispatch();
    }
}
