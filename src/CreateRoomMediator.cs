/*
 * Connects the room-creation screen's buttons and app signals to CreateRoomModel, which holds the
 * chosen match, side and room type. OnRegister hands the view and its match list to the model
 * before attaching listeners, and OnRemove detaches the same six listeners. Opening the screen
 * resets side and type, shows the panel and asks the server for filters, whose reply later fills
 * the sports and matches. Each choice updates the model and then redraws the summary label. Create
 * sends the request only when all three model checks pass.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The new room's screen: it opens with the room filters asked for; a tapped match, side or room
/// type is the room's (a private room shows the friends picker); create sends the room once it can
/// be created and paid.
/// </summary>
public class CreateRoomMediator : Mediator
{
    [Inject]
    public CreateRoomView View { get; set; }

    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowCreateRoomSignal ShowCreateRoomSignal { get; set; }

    [Inject]
    public CloseCreateRoomAfterCreatedRoomClickSignal CloseCreateRoomAfterCreatedRoomClickSignal { get; set; }

    [Inject]
    public CreateRoomMatchOnClickSignal CreateRoomMatchOnClickSignal { get; set; }

    [Inject]
    public SendCreateRoomRequestSignal SendCreateRoomRequestSignal { get; set; }

    [Inject]
    public ShowInviteFriendsRoomSignal ShowInviteFriendsRoomSignal { get; set; }

    [Inject]
    public HideInviteFriendsRoomSignal HideInviteFriendsRoomSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        CreateRoomModel.View = View;
        // The matches command clears and fills the model's RoomMatches, so this must point at the
        // view's list before any filters arrive.
        CreateRoomModel.RoomMatches = View.Matches;
        View.SideSignal.AddListener(ChooseSide);
        View.RoomTypeSignal.AddListener(ChooseRoomType);
        View.CreateSignal.AddListener(Create);
        ShowCreateRoomSignal.AddListener(Show);
        // Closing after a room is created hides the panel directly, with no model reset.
        CloseCreateRoomAfterCreatedRoomClickSignal.AddListener(View.Hide);
        CreateRoomMatchOnClickSignal.AddListener(ChooseMatch);
    }

    public override void OnRemove()
    {
        View.SideSignal.RemoveListener(ChooseSide);
        View.RoomTypeSignal.RemoveListener(ChooseRoomType);
        View.CreateSignal.RemoveListener(Create);
        ShowCreateRoomSignal.RemoveListener(Show);
        CloseCreateRoomAfterCreatedRoomClickSignal.RemoveListener(View.Hide);
        CreateRoomMatchOnClickSignal.RemoveListener(ChooseMatch);
    }

    private void Show()
    {
        // Only the side and the room type are reset here; CurrentMatch keeps whatever was chosen
        // before.
        CreateRoomModel.JoinSide = SelectedOddSideEnum.Home;
        CreateRoomModel.RoomType = RoomTypeEnum.Public;
        View.Show();
        Server.GetCreateRoomAllFilters();
    }

    private void ChooseMatch(CreateRoomMatchItemView item)
    {
        CreateRoomModel.CurrentMatch = item.Match;
        ShowChoice();
    }

    private void ChooseSide(SelectedOddSideEnum side)
    {
        CreateRoomModel.JoinSide = side;
        ShowChoice();
    }

    private void ChooseRoomType(RoomTypeEnum roomType)
    {
        CreateRoomModel.RoomType = roomType;
        // Any type other than Private hides the friends picker, so switching back to Public closes
        // it.
        if (roomType == RoomTypeEnum.Private)
        {
            ShowInviteFriendsRoomSignal.Dispatch();
        }
        else
        {
            HideInviteFriendsRoomSignal.Dispatch();
        }
        ShowChoice();
    }

    private void ShowChoice()
    {
        View.ShowChoice(CreateRoomModel.CurrentMatch, CreateRoomModel.JoinSide, CreateRoomModel.RoomType);
    }

    private void Create()
    {
        // If any check fails, the tap is ignored and nothing is shown to the player.
        if (CreateRoomModel.CanCreateRoom && CreateRoomModel.HaveEnoughBankRoll && CreateRoomModel.HaveEnoughGoldenBalls)
        {
            SendCreateRoomRequestSignal.Dispatch();
        }
    }
}
