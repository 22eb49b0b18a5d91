/*
 * Checks push notifications through the OneSignal class: registration at start, how a notification
 * opens a screen or shows a card, the card limit and swipe-away, and the tutorial menu whose
 * completion is stored on the server. Notify raises a notification with a title and a data
 * dictionary built by Data. Card text is read from labels, and card objects are counted with
 * Cards. One test queues a notification before Host.Start so that it acts as the one that launched
 * the game.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using UnityEngine;
using Xunit;

public class NotificationTests
{
    private static Dictionary<string, object> Data(params string[] pairs)
    {
        // Each pair is "key=value" split on '='. A pair without '=' throws, text after a second
        // '=' is dropped, and a repeated key throws in ToDictionary.
        return pairs.ToDictionary(p => p.Split('=')[0], p => (object)p.Split('=')[1]);
    }

    private static List<GameObject> Cards()
    {
        // Cards are the active objects whose names end in "Card", such as InviteCard and
        // BetoutCard.
        return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.name.EndsWith("Card")).ToList();
    }

    [Fact]
    public void S9_RegistersThePlayerAndOpensTheNotifications()
    {
        // Engine.Reset and Host.Start are called here instead of Play.Start so the notification
        // can be queued between them.
        Engine.Reset();
        OneSignal.Notify("Kick-off", Data("Type=MatchStarting", "MatchId=1001", "MatchName=A Vs. B"));
        Host.Start();
        Engine.Run(5);

        Assert.Equal(PushNotificationsView.ONESIGNAL_APP_ID, OneSignal.AppId);
        // Registration sets the app id and tags the device with the player id under OBPlayerID.
        Assert.Equal(PlayerIdModel.GetPlayerId(), OneSignal.Tags["OBPlayerID"]);
        Assert.True(OneSignal.Subscribed);
        // The launch notification was MatchStarting, so it opens match details on the real-world
        // carousel and shows no card.
        Assert.Equal(PushNotificationType.MATCHDETAILS, Play.Get<PushNotificationModel>().PushNotificationType);
        Assert.Equal(MatchTypeEnum.RealWorld, Play.Get<CarouselModel>().CarouselType);
        Assert.Empty(Cards());

        OneSignal.Notify("Join me", Data("Type=Invite", "Inviter=Ana", "RoomId=room-2", "HomeTeam=C", "AwayTeam=D"));
        // Invite cards read "Inviter: HomeTeam vs. AwayTeam".
        Assert.Equal("Ana: C vs. D", Play.Label("GameRoot/PopupNotifications/Grid/InviteCard/Text"));
        Host.Execute("click InviteCard");
        Engine.Run(1);
        Assert.Equal("room-2", Play.Get<RoomDetailesModel>().SelectedRoomModel.RoomId);
        OneSignal.Notify("You won", Data("Type=BetResult", "MatchId=1002", "Reciept=R1", "MatchName=Kingsford Vs. Westhaven"));
        // Bet result cards show MatchName with "Vs." as "vs.", then ": " and the title.
        Assert.Equal("Kingsford vs. Westhaven: You won", Play.Label("GameRoot/PopupNotifications/Grid/BetoutCard/Text"));
        Assert.Equal("R1", Play.Get<PushNotificationModel>().Reciept);
        Host.Execute("click BetoutCard");

        // After unsubscribing, a later invite shows no card.
        Play.Get<SwitchPushNotificationSubscriptionSignal>().Dispatch(false);
        OneSignal.Notify("Join me", Data("Type=Invite", "Inviter=Ben", "RoomId=room-1"));
        Engine.Run(1);
        Assert.False(OneSignal.Subscribed);
        Assert.Empty(Cards());
    }

    [Fact]
    public void S10_AtMostFiveCardsAndASwipeSendsOneAway()
    {
        Play.Start();
        // Six MatchEnded notifications for matches 1001 to 1006, since "100" + 1 is "1001".
        for (int i = 1; i <= 6; i++) OneSignal.Notify("Final " + i, Data("Type=MatchEnded", "MatchId=100" + i, "MatchName=A Vs. B"));
        Engine.Run(1);

        // Five cards and five model entries remain; "Final 1", the oldest, was dropped.
        Assert.Equal(5, Cards().Count);
        Assert.Equal(5, Play.Get<PopUpNotificationModel>().ListNotifications.Count);
        Assert.DoesNotContain(Host.Screen(), line => line.EndsWith("A vs. B: Final 1"));

        // A drag of 100 keeps the card, and the drag of 800 below dismisses it from both view and
        // model.
        UICamera.Drag(Cards()[0], 100);
        Engine.Run(1);
        Assert.Equal(5, Cards().Count);

        UICamera.Drag(Cards()[0], 800);
        Engine.Run(1);
        Assert.Equal(4, Cards().Count);
        Assert.Equal(4, Play.Get<PopUpNotificationModel>().ListNotifications.Count);
    }

    [Fact]
    public void S11_TutorialMenuStartsTheLockersAndCompletionIsStored()
    {
        var server = Play.Start();
        // The test server's record of this player, where FTUE status is stored.
        var player = server.Players[PlayerIdModel.GetPlayerId()];

        Play.Get<ShowTutorialMenuViewSignal>().Dispatch();
        Host.Execute("click MultiplayerCreate");
        // These clicks act without Engine.Run: the menu is hidden and the locker shown at once.
        Assert.False(Play.Shown("TutorialMenu"));
        Assert.True(Play.Shown("MPTutorialLocker"));

        Play.Get<ShowTutorialMenuViewSignal>().Dispatch();
        Host.Execute("click MainMenu");
        Assert.True(Play.Shown("LobbyTutorialLocker"));
        Host.Execute("click RealWorldBetting");
        Engine.Run(1);
        Assert.False(Play.Shown("LobbyTutorialLocker"));
        Assert.Equal(MatchTypeEnum.RealWorld, Play.Get<CarouselModel>().CarouselType);

        bool virtualTutorial = false;
        Play.Get<ShowVirtualTutorialSignal>().AddListener(() => virtualTutorial = true);
        Play.Get<ShowTutorialMenuViewSignal>().Dispatch();
        Host.Execute("click VirtualPlay");
        Assert.True(virtualTutorial);

        // Marking the virtual tutorial shown is saved to the server within one second, while the
        // real-world flag stays false.
        Play.Get<FTUEModel>().SetVirtualTutorialShown(true);
        Engine.Run(1);
        Assert.True((bool)player["FTUEStatus"]["VirtualFTUECompleted"]);
        Assert.False((bool)player["FTUEStatus"]["RealWorldFTUECompleted"]);
    }
}
