/*
 * Handles two sign-out flows chosen by the injected LogoutType string: leaving guest mode to log
 * in with Facebook, and logging out of Facebook back to registration. Both first wipe local player
 * state through ClearUserData and show the lobby. The guest path then records the login button
 * press and starts Facebook registration, while the Facebook path logs out of the SDK and opens
 * the registration screen. Any other LogoutType value does nothing.
 */
using UnityEngine;
using Facebook.Unity;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class LogInLogOutHandlerCommand : Command
{
	[Inject]
	public string LogoutType { get; set; }

	[Inject]
	public FaceBookModel FaceBookModel { get; set; }

	[Inject]
	public TopMenuShowPlaceholderAvatarSignal TopMenuShowPlaceholderAvatarSignal { get; set; }

	[Inject]
	public RegistrationFacebookSignal RegistrationFacebookSignal { get; set; }

	[Inject]
	public RegistrationScreenShowSignal RegistrationScreenShowSignal { get; set; }
	
	[Inject]
	public GetPlayerInfoRequest PlayerInfoRequest { get; set; }

	[Inject]
	public CloseSideMenuSignal CloseSideMenuSignal { get; set; }

	[Inject]
	public ShowUILoaderSignal ShowLoaderSignal { get; set; }

	[Inject]
	public DestroyMatchItemViewSignal DestroyMatchView { get; set; }
	
	[Inject]
	public PlayerInfoModel PlayerInfoModel { get; set; }

	[Inject]
	public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

	[Inject]
	public ShowLobbySignal ShowLobbySignal { get; set; }

	[Inject]
	public PlayerIdModel PlayerIdModel { get; set; }


	public override void Execute()
	{
		switch(LogoutType)
		{
		case "logout_as_guest": LogOutAsGuest(); break;
		case "logout_as_fb": LogOutAsFB(); break;
		}
	}

	void LogOutAsGuest()
	{
		// The loader is shown before the data is wiped, so it covers the whole switch to the
		// Facebook login.
		ShowLoaderSignal.Dispatch(Localization.Get("Loader_Logging_As_Facebook"));

		ClearUserData();
		ShowLobby();
		SaveEventThatUserPressedFBLoginButton();

		StartFBLoginization();
	}

	void LogOutAsFB()
	{
		ClearUserData();
		ShowLobby();
		LogoutFromFacebookAccount();
		ShowRegistrationScreen();
	}

	void ClearUserData()
	{
		// Carousel match views are destroyed before the bets are cleared because they are reached
		// through the bets; clearing first would leave no way to find them.
		RemoveMatchViewsFromCarousel();
		RemoveBetsByReciepts();
		
		UpdateGreenButtonState();
		
		DeletePlayerId();
		DeleteFacebookUserData();
		
		RemoveFacebookAvatar();
		
		CloseSideMenu();
	}

	void ShowLobby()
	{
		ShowLobbySignal.Dispatch();
	}

	void DeletePlayerId()
	{
		PlayerIdModel.DeletePlayerId();
	}

	void DeleteFacebookUserData()
	{
		// Every Facebook identity field of the player info request is set to an empty string, not
		// null.
		PlayerInfoRequest.LoginEmail = string.Empty;
		PlayerInfoRequest.FacebookId = string.Empty;
		PlayerInfoRequest.FacebookToken = string.Empty;
		PlayerInfoRequest.FacebookFirstName = string.Empty;
		PlayerInfoRequest.FacebookLastName = string.Empty;
		PlayerInfoRequest.FacebookProfilePic = string.Empty;

		FaceBookModel.ClearModel();
	}

	void LogoutFromFacebookAccount()
	{
		// FB.LogOut is called only when the SDK reports a session, so without one nothing is sent
		// to the SDK.
		if(FB.IsLoggedIn)
		{
			FB.LogOut();
		}
	}

	void RemoveFacebookAvatar()
	{
		TopMenuShowPlaceholderAvatarSignal.Dispatch();
	}

	void CloseSideMenu()
	{
		CloseSideMenuSignal.Dispatch();
	}

	void RemoveMatchViewsFromCarousel()
	{
		if(PlayerInfoModel.Bets == null)
		{
			return;
		}

		foreach (var bet in PlayerInfoModel.Bets)
		{
			if(bet.MatchView != null)
			{
				DestroyMatchView.Dispatch(bet.MatchView);
			}
		}
	}

	void RemoveBetsByReciepts()
	{
		if(PlayerInfoModel.Bets != null)
		{
			PlayerInfoModel.Bets.Clear();
		}
	}

	void UpdateGreenButtonState()
	{
		ChangeGreenButtonTextSignal.Dispatch();
	}

	void StartFBLoginization()
	{
		RegistrationFacebookSignal.Dispatch();
	}

	void ShowRegistrationScreen()
	{
		RegistrationScreenShowSignal.Dispatch(true);
	}

	void SaveEventThatUserPressedFBLoginButton()
	{
		// Stores the login button state under "login_button_state" and saves at once rather than
		// waiting for a later save.
		PlayerPrefsJSON.SetString("login_button_state", "login_button_pressed", false);
		PlayerPrefsJSON.Save();
	}
}
