/*
 * Fills the stake-tier popup from GameInfoModel and stores the tier chosen in CreateRoomModel.
 * Init runs before the listeners are added, so the buttons are wired first. On the show signal
 * every tier gets its coins and balls; a chosen tier's values are stored before the popup hides
 * and the create-room signal goes out, so whatever reads CreateRoomModel next sees them.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Offers the stake tiers of the game info for a new room; the tier chosen is the room's stake, and
/// the room is created next.
/// </summary>
public class BetSizePopUpMediator : Mediator
{
    [Inject]
    public BetSizePopUpView View { get; set; }

    [Inject]
    public GameInfoModel GameInfoModel { get; set; }

    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public ShowPopUpBetSizeSignal ShowPopUpBetSizeSignal { get; set; }

    [Inject]
    public ShowCreateRoomSignal ShowCreateRoomSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.TierSignal.AddListener(ChooseTier);
        ShowPopUpBetSizeSignal.AddListener(Show);
    }

    public override void OnRemove()
    {
        View.TierSignal.RemoveListener(ChooseTier);
        ShowPopUpBetSizeSignal.RemoveListener(Show);
    }

    private void Show()
    {
        foreach (var tier in BetSizePopUpView.Tiers)
        {
            View.Show(tier, Coins(tier), Balls(tier));
        }
    }

    private void ChooseTier(RoomStakeTypeEnum tier)
    {
        CreateRoomModel.RoomStake = Coins(tier);
        CreateRoomModel.RoomBalls = Balls(tier);
        View.Hide();
        ShowCreateRoomSignal.Dispatch();
    }

    private int Coins(RoomStakeTypeEnum tier)
    {
        // Reads a property named after the tier, e.g. Gold reads "GoldMultiplayerCoins"; the cast
        // needs it to be an int property.
        return (int)typeof(GameInfoModel).GetProperty(tier + "MultiplayerCoins").GetValue(GameInfoModel);
    }

    private int Balls(RoomStakeTypeEnum tier)
    {
        return (int)typeof(GameInfoModel).GetProperty(tier + "MultiplayerBalls").GetValue(GameInfoModel);
    }
}
