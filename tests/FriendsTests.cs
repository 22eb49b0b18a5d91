/*
 * Drives the friends features end to end through the game's own screens and the FB class's lists.
 * Each test starts a fresh game with Play.Start, seeds FB.Friends and FB.Playing, clicks the
 * log-in button and gives the engine time before reading results. Friends are found and tapped by
 * their name labels. Results are checked in the injected FaceBookModel, in the labels on screen,
 * and in what FB or the test server recorded. TapFriend is also used by RoomTests, which relies on
 * the same "Name" labels under the room invite list.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using StandIn;
using UnityEngine;
using Xunit;

public class FriendsTests
{
    /// <summary>
    /// Prefix of the side menu's friend pages; a page index and slot path are appended, as in
    /// SideMenuPage + "0/Friend0/Name".
    /// </summary>
    private const string SideMenuPage = "GameRoot/SideMenu/Friends/Friends/WrapContainer/FriendsPage_";

    /// <summary>The stand-in user's friends; the first plays the game.</summary>
    private static void AddFriends(params string[] names)
    {
        // Ids are "id-" plus the name, which is how later assertions such as "id-Ana" tie requests
        // back to names. Only names[0] joins FB.Playing, and an empty call throws there after
        // adding nothing.
        foreach (var name in names) FB.Friends.Add(new KeyValuePair<string, string>("id-" + name, name));
        FB.Playing.Add("id-" + names[0]);
    }

    /// <summary>Taps the friend of that name in the list under that path.</summary>
    internal static void TapFriend(string under, string name)
    {
        // Single throws unless exactly one active "Name" label under that path shows the name, so
        // two friends with the same name in one list fail the test. OnClick is sent to the label's
        // parent, the friend row itself.
        Engine.SceneObjects().Single(go => go.activeInHierarchy && go.name == "Name" && Host.Path(go.transform).StartsWith(under)
            && go.GetComponent<UILabel>().text == name).transform.parent.gameObject.SendMessage("OnClick");
    }

    [Fact]
    public void F1_LoadingFriendsFillsTheModelAndThePages()
    {
        Play.Start();
        AddFriends(Enumerable.Range(1, 12).Select(i => "Friend " + i).ToArray());
        Host.Execute("click FBLogInButton");
        // One second of engine time lets the log-in and friends fetch answer before the model is
        // read.
        Engine.Run(1);

        var friends = Play.Get<FaceBookModel>().FilteredFriendsList;
        Assert.Equal(12, friends.Count);
        // Only "Friend 1" was put in FB.Playing by AddFriends, so the first entry plays and the
        // second does not.
        Assert.True(friends[0].IsPlaying);
        Assert.False(friends[1].IsPlaying);
        Assert.Equal("Friend 1", Play.Label(SideMenuPage + "0/Friend0/Name"));
        // With slots filled in order, Friend 12 in slot 1 of page 1 means ten slots per page:
        // Friend 1 to 10 on page 0, Friend 11 and 12 on page 1, and no page 2.
        Assert.Equal("Friend 12", Play.Label(SideMenuPage + "1/Friend1/Name"));
        Assert.False(Play.Shown("FriendsPage_2"));
        Assert.Equal("Friend 11", Play.Label("GameRoot/InitialFriends/Friends/WrapContainer/FriendsPage_1/Friend0/Name"));
        // Once friends are loaded the log-in button is hidden; the next test shows it staying when
        // the list is empty.
        Assert.False(Play.Shown("FBLogInButton"));
    }

    [Fact]
    public void F1_NoFriendsShowsTheLogInButtonAgain()
    {
        Play.Start();
        Host.Execute("click FBLogInButton");
        Engine.Run(1);

        // No AddFriends call here, so FB.Friends is empty: the button stays and no friend page is
        // shown.
        Assert.True(Play.Shown("FBLogInButton"));
        Assert.False(Play.Shown("FriendsPage_0"));
    }

    [Fact]
    public void F2_InvitingSendsOneRequestToThePickedFriendsAndClearsThem()
    {
        Play.Start();
        AddFriends("Ana", "Ben", "Cleo");
        Host.Execute("click FBLogInButton");
        Engine.Run(1);

        TapFriend(SideMenuPage, "Ana");
        TapFriend(SideMenuPage, "Cleo");
        TapFriend(SideMenuPage, "Ben");
        // A second tap on Ben deselects him, so only Ana and Cleo remain picked.
        TapFriend(SideMenuPage, "Ben");
        Host.Execute("click InviteFriendsButton");

        // Single requires the invite to have sent exactly one app request; its Value holds the
        // picked ids.
        Assert.Equal(new[] { "id-Ana", "id-Cleo" }, FB.AppRequests.Single().Value);
        Assert.DoesNotContain(Play.Get<FaceBookModel>().FilteredFriendsList, friend => friend.IsSelectedForInvite);
        // The view is checked too: no active "Selected" marker is left under the side menu pages.
        Assert.DoesNotContain(Engine.SceneObjects(), go => go.activeInHierarchy && go.name == "Selected" && Host.Path(go.transform).StartsWith(SideMenuPage));
    }

    [Fact]
    public void F3_ShareAfterARoomResultPostsIt()
    {
        var server = Play.Start();
        Host.Execute("click FBLogInButton");
        RoomTests.OpenRoom(0);
        Host.Execute("click JoinPublicRoomButton");
        Host.Execute("click RoomBetHome");
        // Two seconds let the bet's round trip finish before room-1 is settled with 1.
        Engine.Run(2);
        server.SettleRoom("room-1", 1);
        Engine.Run(2);
        // Dispatching the details signal opens room-1's details, as an invite would, where the
        // share button is.
        Play.Get<Assets.Scripts.IOC.Signal.GetExtendedRoomDetailsCommandSignal>().Dispatch("room-1");
        Engine.Run(1);

        Host.Execute("click FacebookShare");

        Assert.Single(FB.Shares);
        Assert.StartsWith("I have just won in ", FB.Shares[0]);
    }

    [Fact]
    public void M9_InvitingFriendsToARoomSendsARequestAndAuthorizesThem()
    {
        var server = Play.Start();
        AddFriends("Ana", "Ben", "Cleo");
        RoomTests.OpenRoom(0);
        Host.Execute("click InviteButton");
        Engine.Run(1);

        TapFriend("GameRoot/RoomInviteFriends", "Ben");
        TapFriend("GameRoot/RoomInviteFriends", "Cleo");
        Host.Execute("click InviteToRoomButton");
        Engine.Run(1);

        Assert.Equal(new[] { "id-Ben", "id-Cleo" }, FB.AppRequests.Single().Value);
        // The test server's room record keeps an Authorized array of objects carrying a
        // FacebookId, here in tap order.
        var authorized = server.Rooms["room-1"]["Authorized"];
        Assert.Equal(new[] { "id-Ben", "id-Cleo" }, Enumerable.Range(0, authorized.Count).Select(i => (string)authorized[i]["FacebookId"]));
        Assert.DoesNotContain(Play.Get<FaceBookModel>().FilteredFriendsList, friend => friend.IsSelectedForMultiplayer);
        // After sending, the room invite list is closed and every multiplayer pick is cleared.
        Assert.False(Play.Shown("RoomInviteFriends"));
    }
}
