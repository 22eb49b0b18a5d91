/*
 * Returns every friends page view held by the side menu friends view and by the initial friends
 * view to the shared friends-page pool. It then empties both Pages lists, so a later page build
 * starts from nothing.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class DestroyFriendsPageCommand : Command
{
	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject(PoolConstants.FACEBOOK_FRIENDS_PAGE)]
	public IPool<GameObject> pool { get; set; }


	public override void Execute () 
	{
		var friendsPages = FaceBookModel.FriendsMenuView.Pages;
		for (var i = 0; i < friendsPages.Count; i++) 
		{
			var oneFriendsPage = friendsPages[i];
			// Each page is deactivated, handed back to the pool, detached from its scroll parent
			// and hidden, in the same order for both views.
			oneFriendsPage.DeactivateView();
			pool.ReturnInstance(oneFriendsPage.GameObject);
			oneFriendsPage.Transform.parent = null;
			oneFriendsPage.GameObject.SetActive(false);
		}
		FaceBookModel.FriendsMenuView.Pages.Clear();
		
		friendsPages = FaceBookModel.InitialFriendsMenuView.Pages;
		for (var i = 0; i < friendsPages.Count; i++) 
		{
			var oneFriendsPage = friendsPages[i];
			oneFriendsPage.DeactivateView();
			pool.ReturnInstance(oneFriendsPage.GameObject);
			oneFriendsPage.Transform.parent = null;
			oneFriendsPage.GameObject.SetActive(false);
		}
		FaceBookModel.InitialFriendsMenuView.Pages.Clear();
	}
}
