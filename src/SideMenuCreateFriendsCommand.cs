/*
 * Builds the page objects for both friends views once friend data is ready. For each view it hides
 * the loader and Facebook login button, sets the last page index, and takes up to three page
 * objects from the shared friends-page pool. It parents those objects under the view's wrap
 * transform, lists them in Pages, then refreshes the scroll.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class SideMenuCreateFriendsCommand : Command
{
	private const int MAX_PAGES = 3;

	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject(PoolConstants.FACEBOOK_FRIENDS_PAGE)]
	public IPool<GameObject> pool { get; set; }


	public override void Execute () 
	{
		FaceBookModel.FriendsMenuView.ShowLoader(false);
		FaceBookModel.FriendsMenuView.ShowFBLogInButton(false);

		var numberOfPages = FaceBookModel.NumberOfPages;
		// The last page index covers all pages while at most MAX_PAGES objects are made; 7 pages
		// gives SetMaxPage(6) and three page objects, and with zero pages the index is -1 and no
		// objects are taken.
		FaceBookModel.FriendsMenuView.SetMaxPage(numberOfPages-1);
		
		var count = numberOfPages > MAX_PAGES ? MAX_PAGES : numberOfPages;
		for (int i = 0; i < count; i++)
		{
			var friendsView = pool.GetInstance();
			var view = friendsView.GetComponent<FriendsPageView>();
			view.Init("FriendsPage_" + i);
			view.Transform.parent = FaceBookModel.FriendsMenuView.WrapTransform;
			// Assigning Transform.parent keeps world scale, so the local scale is reset to match
			// the wrap.
			view.Transform.localScale = Vector3.one;

			view.GameObject.SetActive(true);
			FaceBookModel.FriendsMenuView.Pages.Add(view);
		}
		FaceBookModel.FriendsMenuView.UpdateScroll();



		FaceBookModel.InitialFriendsMenuView.ShowLoader(false);
		FaceBookModel.InitialFriendsMenuView.ShowFBLogInButton(false);
		
		numberOfPages = FaceBookModel.NumberOfPages;
		FaceBookModel.InitialFriendsMenuView.SetMaxPage(numberOfPages-1);
		
		count = numberOfPages > MAX_PAGES ? MAX_PAGES : numberOfPages;
		for (int i = 0; i < count; i++)
		{
			var friendsView = pool.GetInstance();
			var view = friendsView.GetComponent<FriendsPageView>();
			view.Init("FriendsPage_" + i);
			view.Transform.parent = FaceBookModel.InitialFriendsMenuView.WrapTransform;
			view.Transform.localScale = Vector3.one;
			
			view.GameObject.SetActive(true);
			FaceBookModel.InitialFriendsMenuView.Pages.Add(view);
		}
		FaceBookModel.InitialFriendsMenuView.UpdateScroll();
	}
}
