/*
 * Sends a Facebook app request to the friends ticked for inviting, then clears their selection
 * once the request dialog reports back, whatever the outcome.
 */
using System.Collections.Generic;
using Facebook.Unity;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;
using UnityEngine;


public class InviteFriendsCommand : Command
{
	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject]
	public ClearSelectedFriendsForInviting ClearSelectedFriendsForInviting { get; set; }


	public override void Execute () 
	{
		var friendsList = FaceBookModel.FilteredFriendsList;
		var invitedFriendsIds = new List<string>();

		// Only the first 100 entries of the filtered list are checked, so a selected friend at
		// index 100 or later is left out.
		var toId = friendsList.Count > 100 ? 100 : friendsList.Count;
		for (var i = 0; i < toId; i++) 
		{
			if(friendsList[i].IsSelectedForInvite)
			{
				invitedFriendsIds.Add(friendsList[i].Id);
			}
		}

		FacebookDelegate<IAppRequestResult> callback = delegate (IAppRequestResult result) {
			
			if (result.RequestID != null)
			{
				Debug.Log("RequestID " + result.RequestID);
			}
			else
			{
				Debug.Log("result.RequestID == NULL");
			}

			if (result.To != null)
			{
				foreach(var id in result.To)
				{
					Debug.Log("Result name " + id);
				}
			}
			else
			{
				Debug.Log("result.To == NULL");
			}

			ClearSelectedFriendsForInviting.Dispatch();
		};

		// Passes the message and title with no filters, excluded ids or recipient cap; the
		// callback only logs the request id and recipients before dispatching the clear signal.
		FB.AppRequest ("Invite FRIEND!",
		               invitedFriendsIds,
		               null,
		               null,
		               null,
		               string.Empty,
		               "Invite FRIEND!!",
		               callback);
	}
}
