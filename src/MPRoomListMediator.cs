/*
 * Connects the room list view to the filter model and to global signals. Clicks on the room-type
 * buttons reload rooms through the filter model, and the create button logs an analytics event and
 * opens the bet-size popup. External signals reposition the list or set the button highlight.
 * OnRegister initialises the view before subscribing, since the view's widgets exist only after
 * Init; OnRemove removes the same listeners.
 */
using strange.extensions.mediation.impl;
using GameEnums;

public class MPRoomListMediator : Mediator
{
    [Inject]
    public MPRoomListView View { get; set; }

    [Inject]
    public MPFilterModel FilterModel { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.MPRoomListRepositionItemsSignal RepositionRoomItems { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.MPRoomListOnClickPublicRoomTypeButtonSignal OnClickPublicRoomTypeButtonSignal { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.MPRoomListOnClickRoomTypeButtonProgrammaticallySignal OnClickRoomTypeButtonProgrammaticallySignal { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.ShowPopUpBetSizeSignal ShowPopUpBetSizeSignal { get; set; }

	[Inject]
	public Assets.Scripts.IOC.Signal.SendGALogEventSignal SendGALogEventSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.InternalOnClickToChangeRoomType.AddListener(OnClickToChangeRoomType);
        View.InternalOnClickCreateRoom.AddListener(OnClickCreateRoom);
        RepositionRoomItems.AddListener(View.RepositionScrollView);
        OnClickPublicRoomTypeButtonSignal.AddListener(View.SetDefaultRoomTypeButtonsState);
        OnClickRoomTypeButtonProgrammaticallySignal.AddListener(View.OnClickRoomButtonProgramatically);

        SaveReferenceToRoomListContainer();
    }

    public override void OnRemove()
    {
        View.InternalOnClickToChangeRoomType.RemoveListener(OnClickToChangeRoomType);
        View.InternalOnClickCreateRoom.RemoveListener(OnClickCreateRoom);
        RepositionRoomItems.RemoveListener(View.RepositionScrollView);
        OnClickPublicRoomTypeButtonSignal.RemoveListener(View.SetDefaultRoomTypeButtonsState);
        OnClickRoomTypeButtonProgrammaticallySignal.RemoveListener(View.OnClickRoomButtonProgramatically);
    }
       
    /// <summary>
    /// Hands the view and its container transform to the filter model, so code that holds the
    /// filter model can reach the list without its own reference.
    /// </summary>
    private void SaveReferenceToRoomListContainer()
    {
        this.FilterModel.RoomList = View;
        this.FilterModel.RoomListContainer = View.RoomListContainer;
    }

    private void OnClickToChangeRoomType(RoomTypeEnum roomType)
    {
        this.FilterModel.ChangeRoomTypeAndLoadRooms(roomType);
    }

    /// <summary>
    /// The analytics event is dispatched before the popup is shown.
    /// </summary>
    private void OnClickCreateRoom()
    {
		SendGALogEventSignal.Dispatch("Daily Performance", "MP_BetSize", AnalyticConstants.EVENT_ID);
        ShowPopUpBetSizeSignal.Dispatch();
    }
}
