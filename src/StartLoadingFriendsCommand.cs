/*
 * Loads the player's Facebook friends into FaceBookModel.FriendsList and dispatches
 * LoadingFriendsCompleteSignal with the injected source. It first makes sure the session has the
 * user_friends permission. It logs in again when there is no session, the permission check fails
 * or the permission is missing. A coroutine then requests friends and then invitable friends page
 * by page, waiting each frame on flags that the Graph API callbacks set. Results go into one list
 * that is handed to the model only after both phases end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using strange.extensions.command.impl;
using seldania.main.app;
using Assets.Scripts.IOC.Signal;

public class StartLoadingFriendsCommand : Command
{
	[Inject]
	public LoadedFriendsSource FriendsSource { get; set; }
	
	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject]
	public CreateRoomModel CreateRoomModel { get; set; }

	[Inject]
	public LoadingFriendsCompleteSignal LoadingFriendsCompleteSignal { get; set; }
	

	/// <summary>
	/// Raised by the callbacks to release the coroutine's wait loops.
	/// </summary>
	private bool _wasLoadedFriends;
	private bool _wasLoadedInvitableFriends;
	/// <summary>
	/// Paging cursor from the last invitable friends response; empty or null means no further page.
	/// </summary>
	private string _nextPage;
	private List<FacebookUser> _friendsList;

	
	public override void Execute ()
	{
		if(FB.IsLoggedIn)
		{
			FB.API("me/permissions", HttpMethod.GET, OnGetPermissions);
		}
		else
		{
			FB.LogInWithReadPermissions(new List<string> { "user_friends" }, LoginCallback);
		}
	}

	void OnGetPermissions(IGraphResult result)
	{
		if(result.Error != null)
		{
			FB.LogInWithReadPermissions(new List<string> { "user_friends" }, LoginCallback);
			CreateRoomModel.RoomInviteFriends.ShowLoader(false);
			return;
		}

		var permissions = new List<string>();
		var json = new JSONObject(result.RawResult);
		var data = json.GetField("data");
		// Only entries whose status is "granted" count, so a declined permission is treated as
		// missing.
		if(data != null)
		{
			foreach(var jsonPermission in data.list)
			{
				if(jsonPermission.GetField("status").str == "granted")
				{
					permissions.Add(jsonPermission.GetField("permission").str);
				}
			}
		}
		
		var canLoadFriends = permissions.Contains("user_friends");
		if(canLoadFriends)
		{
			// The coroutine runs on RoutineRunner.Instance because a command has no MonoBehaviour
			// of its own to host StartCoroutine.
			RoutineRunner.Instance.StartCoroutine(LoadFriends());
		}
		else
		{
			FB.LogInWithReadPermissions(new List<string> { "user_friends" }, LoginCallback);
		}
	}

	void LoginCallback (ILoginResult result) 
	{
		if(!result.Cancelled && result.Error == null)
		{
			RoutineRunner.Instance.StartCoroutine(LoadFriends());
		}
		else
		{
			// A cancelled or failed login still dispatches the completion signal, leaving
			// FaceBookModel.FriendsList untouched.
			LoadingFriendsCompleteSignal.Dispatch(FriendsSource);
		}
	}

	IEnumerator LoadFriends()
	{
		_friendsList = new List<FacebookUser>();
		
		LoadFriendsPack();
		// Polls once per frame until the friends callback raises the flag; the invitable friends
		// phase starts only after that.
		while(!_wasLoadedFriends)
		{
			yield return null;
		}

		LoadInvitableFriendsPack();
		while(!_wasLoadedInvitableFriends)
		{
			yield return null;
		}

		FaceBookModel.FriendsList = _friendsList;
		LoadingFriendsCompleteSignal.Dispatch(FriendsSource);
		CreateRoomModel.RoomInviteFriends.ShowLoader(false);
	}

	void LoadFriendsPack()
	{
		var query = "/me/friends?fields=name,id,picture.width(74).height(74)&limit=" + 100;
		FB.API(query, HttpMethod.GET, OnGetFriendsPack);
	}

	void OnGetFriendsPack(IGraphResult result)
	{
		var json = new JSONObject(result.RawResult);
		var data = json["data"];
		if(data == null || data.Count == 0)
		{
			_wasLoadedFriends = true;
			return;
		}

		foreach (var jsonData in data.list)
		{
			// Friends from /me/friends are marked IsPlaying, while invitable friends keep the
			// default.
			var user = new FacebookUser
			{
				Name = jsonData.GetField("name").str,
				Id = jsonData.GetField("id").str,
				Avatar = jsonData.GetField("picture").GetField("data").GetField("url").str,
				IsPlaying = true,
			};
			_friendsList.Add(user);
		}


		// When _nextPage is empty it is reset to null and the friends phase is marked done, so the
		// first invitable friends request goes out without a cursor.
		if(!string.IsNullOrEmpty(_nextPage))
		{
			LoadFriendsPack();
		}
		else
		{
			_nextPage = null;
			_wasLoadedFriends = true;
		}
	}

	void LoadInvitableFriendsPack()
	{
		// With a cursor the request asks for the page after it; each request asks for 100 entries.
		var afterNext = string.IsNullOrEmpty(_nextPage) ? string.Empty : "&after=" + _nextPage;
		var query = "/me/invitable_friends?fields=name,id,picture.width(74).height(74)&limit=" + 100 + afterNext;
		FB.API(query, HttpMethod.GET, OnGetInvitableFriendsPack);
	}

	void OnGetInvitableFriendsPack(IGraphResult result)
	{
		var json = new JSONObject(result.RawResult);
		var data = json["data"];
		if(data == null || data.Count == 0)
		{
			_wasLoadedInvitableFriends = true;
			return;
		}

		// The cursor comes from paging.cursors.after, and requests repeat while it is non-empty;
		// the phase ends on an empty cursor or a response with no data.
		if(result.RawResult.Contains("paging"))
		{
			var paging = new JSONObject(result.RawResult)["paging"];
			if(paging != null)
			{
				_nextPage = paging.GetField("cursors").GetField("after").str;
			}
		}
		
		foreach (var jsonData in data.list)
		{
			var user = new FacebookUser
			{
				Name = jsonData.GetField("name").str,
				Id = jsonData.GetField("id").str,
				Avatar = jsonData.GetField("picture").GetField("data").GetField("url").str,
			};
			_friendsList.Add(user);
		}

		if(!string.IsNullOrEmpty(_nextPage))
		{
			LoadInvitableFriendsPack();
		}
		else
		{
			_wasLoadedInvitableFriends = true;
		}
	}
}
