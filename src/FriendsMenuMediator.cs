using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Registers either friends menu in FaceBookModel and turns its pages into FillFriendsPageSignal.
/// The side menu's mediator also builds both menus once friends are loaded, and keeps the invite
/// selection.
/// </summary>
public class FriendsMenuMediator : Mediator
{
    [Inject] public FriendsMenuView View { get; set; }
    [Inject] public FaceBookModel FaceBookModel { get; set; }
    [Inject] public FillFriendsPageSignal FillFriendsPageSignal { get; set; }
    [Inject] public LoadingFriendsCompleteSignal LoadingFriendsCompleteSignal { get; set; }
    [Inject] public DestroyFriendsPageSignal DestroyFriendsPageSignal { get; set; }
    [Inject] public SideMenuCreateFriendsCommandSignal SideMenuCreateFriendsCommandSignal { get; set; }
    [Inject] public InviteFriendOnClickItemSignal InviteFriendOnClickItemSignal { get; set; }
    [Inject] public SelectFriendForInviting SelectFriendForInviting { get; set; }
    [Inject] public ClearSelectedFriendsForInviting ClearSelectedFriendsForInviting { get; set; }
    [Inject] public InviteFriendsSignal InviteFriendsSignal { get; set; }

    bool IsSideMenu
    {
        get { return !(View is InitialFriendsMenuView); }
    }

    public override void OnRegister()
    {
        View.Init();
        if (IsSideMenu)
        {
            FaceBookModel.FriendsMenuView = View;
            LoadingFriendsCompleteSignal.AddListener(FriendsLoaded);
            ClearSelectedFriendsForInviting.AddListener(ClearSelection);
        }
        else
        {
            FaceBookModel.InitialFriendsMenuView = (InitialFriendsMenuView)View;
        }
        View.FillPageSignal.AddListener(FillFriendsPageSignal.Dispatch);
        View.LogInSignal.AddListener(LogIn);
        View.InviteSignal.AddListener(InviteFriendsSignal.Dispatch);
        InviteFriendOnClickItemSignal.AddListener(FriendClicked);
        SelectFriendForInviting.AddListener(SelectionChanged);
    }

    public override void OnRemove()
    {
        LoadingFriendsCompleteSignal.RemoveListener(FriendsLoaded);
        ClearSelectedFriendsForInviting.RemoveListener(ClearSelection);
        View.FillPageSignal.RemoveListener(FillFriendsPageSignal.Dispatch);
        View.LogInSignal.RemoveListener(LogIn);
        View.InviteSignal.RemoveListener(InviteFriendsSignal.Dispatch);
        InviteFriendOnClickItemSignal.RemoveListener(FriendClicked);
        SelectFriendForInviting.RemoveListener(SelectionChanged);
    }

    /// <summary>
    /// Asking for the first page loads the friends while none are loaded; friends already loaded
    /// (from a room's picker) are shown at once.
    /// </summary>
    void LogIn()
    {
        View.ShowFBLogInButton(false);
        View.ShowLoader(true);
        if (FaceBookModel.NeedToLoad())
        {
            FillFriendsPageSignal.Dispatch(0);
        }
        else
        {
            ShowFriends();
        }
    }

    /// <summary>
    /// With friends, both menus get new pages, which the wrap lists then fill; with none (login
    /// cancelled or no friends), both show the login button again.
    /// </summary>
    void FriendsLoaded(LoadedFriendsSource source)
    {
        if (source != LoadedFriendsSource.FROM_SIDE_MENU)
        {
            return;
        }
        if (FaceBookModel.NeedToLoad())
        {
            foreach (FriendsMenuView menu in new FriendsMenuView[] { FaceBookModel.FriendsMenuView, FaceBookModel.InitialFriendsMenuView })
            {
                menu.ShowLoader(false);
                menu.ShowFBLogInButton(true);
            }
            return;
        }
        ShowFriends();
    }

    void ShowFriends()
    {
        DestroyFriendsPageSignal.Dispatch();
        SideMenuCreateFriendsCommandSignal.Dispatch();
    }

    void FriendClicked(InviteFriendItemView item)
    {
        if (View.Holds(item))
        {
            item.FacebookUser.IsSelectedForInvite = !item.FacebookUser.IsSelectedForInvite;
            item.ShowSelected(item.FacebookUser.IsSelectedForInvite);
            SelectFriendForInviting.Dispatch();
        }
    }

    void SelectionChanged()
    {
        View.EnableInvite(FaceBookModel.IsSelectedFriends());
    }

    void ClearSelection()
    {
        FaceBookModel.ClearSelectedFriends();
        ShowFriends();
        SelectFriendForInviting.Dispatch();
    }
}
