using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Updates the player from a single bet's reply: the player, a level-up and its bonus, and the new
/// bet's receipt.
/// </summary>
public class UpdatePlayerCreditsCommand : Command
{
    [Inject]
    public object Reply { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    public override void Execute()
    {
        var response = JsonMapper.ToObject<BetInResponse>(JsonMapper.ToJson(Reply));
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel
        {
            Model = response.Data,
            IsLevelUp = response.IsLevelUp,
            Bonus = response.LevelUpBonus,
            Reciept = response.Reciept
        });
    }
}
