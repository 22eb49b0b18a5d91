/*
 * Chains three asynchronous steps: a Facebook login, a Graph request for the user's profile, and
 * then a server player request. Each step is started from the callback of the step before it.
 * Retain keeps the command alive across all three. Finish hides the loader and releases the
 * command; it runs when a step is cancelled or fails, or when the player arrives.
 */
using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using Facebook.Unity;
using LitJson;
using seldania.main.app;
using strange.extensions.command.impl;

/// <summary>
/// Logs in with Facebook, fills the Facebook fields of the player request and loads the player
/// again as that Facebook user. The loader is hidden when the player arrives, or at once when the
/// login fails.
/// </summary>
public class RegistrationFacebookCommand : Command
{
    [Inject]
    public GetPlayerInfoRequest PlayerInfoRequest { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public PeriodicLeaderboardBonusController PeriodicLeaderboardBonusController { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    public override void Execute()
    {
        Retain();
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, OnLogin);
    }

    private void OnLogin(ILoginResult result)
    {
        if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
        {
            Finish();
            return;
        }

        // The token is stored before the profile call, so it stays on the request even if that
        // call fails.
        PlayerInfoRequest.FacebookToken = result.AccessToken.TokenString;
        FB.API("me?fields=id,first_name,last_name,email,picture", HttpMethod.GET, OnMe);
    }

    private void OnMe(IGraphResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
            Finish();
            return;
        }

        // Fields are read by key, and the picture URL sits under picture, then data, then url.
        var me = JsonMapper.ToObject(result.RawResult);
        PlayerInfoRequest.FacebookId = (string)me["id"];
        PlayerInfoRequest.FacebookFirstName = (string)me["first_name"];
        PlayerInfoRequest.FacebookLastName = (string)me["last_name"];
        PlayerInfoRequest.LoginEmail = (string)me["email"];
        PlayerInfoRequest.FacebookProfilePic = (string)me["picture"]["data"]["url"];

        // The listener is added before the request is sent so a quick reply is not missed, and it
        // is removed in the handler so it runs only once.
        Server.PlayerInfoReceivedSignal.AddListener(OnPlayerInfoReceived);
        Server.GetPlayerInfo(PeriodicLeaderboardBonusController.CreatePlayerInfoRequest());
    }

    private void OnPlayerInfoReceived()
    {
        Server.PlayerInfoReceivedSignal.RemoveListener(OnPlayerInfoReceived);
        Finish();
    }

    private void Finish()
    {
        HideUILoaderSignal.Dispatch();
        Release();
    }
}
