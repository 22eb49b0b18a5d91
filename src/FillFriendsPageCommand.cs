/*
 * Fills the friend slots of one page, PageNumber, in both the side menu and initial friends views.
 * When the model says friends still need loading, it starts a friends load instead.
 */
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class FillFriendsPageCommand : Command 
{
	[Inject]
	public int PageNumber { get; set; }


	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject]
	public StartLoadingFriendsCommandSignal StartLoadingFriendsCommandSignal { get; set; }


	public override void Execute()
	{
		if(FaceBookModel.NeedToLoad())
		{
			StartLoadingFriendsCommandSignal.Dispatch(LoadedFriendsSource.FROM_SIDE_MENU);
		}
		else
		{
			FillPage();
		}
	}

	void FillPage()
	{
		var friendsPage = FaceBookModel.FriendsMenuView.GetPageFriends(PageNumber);
		FillPage(friendsPage);

		friendsPage = FaceBookModel.InitialFriendsMenuView.GetPageFriends(PageNumber);
		FillPage(friendsPage);
	}

	void FillPage(FriendsPageView friendsPage)
	{
		// A view may have no page for this number, and that view is then skipped.
		if(friendsPage == null)
		{
			return;
		}

		friendsPage.DeactivateView();
		var friendsList = FaceBookModel.FilteredFriendsList;
		var fromFriendNumber = PageNumber * FaceBookModel.FRIENDS_ON_PAGE;
		// The slice is from PageNumber * FRIENDS_ON_PAGE up to, but not including, the smaller of
		// that plus FRIENDS_ON_PAGE and the list count; if FRIENDS_ON_PAGE were 6 with 14 friends,
		// page 2 covers indices 12 and 13, and a page past the end fills nothing.
		var toFriendNumber = fromFriendNumber + FaceBookModel.FRIENDS_ON_PAGE > friendsList.Count ? friendsList.Count : fromFriendNumber + FaceBookModel.FRIENDS_ON_PAGE;

		var friendViewIndex = 0;
		for (var i = fromFriendNumber; i < toFriendNumber; i++)
		{
			var facebookUser = friendsList[i];
			var friendView = friendsPage.ListFriends[friendViewIndex];
			friendView.SetFacebookUser(facebookUser);
			friendViewIndex++;
		}
	}
}
