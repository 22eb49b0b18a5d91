using System;
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to show MP scene.
    /// </summary>
    public class ShowSceneMultiplayerSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to hide MP scene.
    /// </summary>
    public class HideMultiplayerSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// This signal fired when we need to show roomCreate scene.
    /// </summary>
    public class ShowCreateRoomSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal fired when created room so we need to close creating room scene.
    /// </summary>
    public class CloseCreateRoomAfterCreatedRoomClickSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired then we need to show room labels in left side menu.
    /// </summary>
    public class ShowRoomLabelsSignal : strange.extensions.signal.impl.Signal<RoomLabelsType>
    {

    }

    /// <summary>
    /// This signal fired then we need to hide create room labels in creating room view.
    /// </summary>
    public class HideRoomLabelsSignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// Show Matches Room Screen. 
    /// </summary>
    public class ShowMatchesRoomSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// Hide Create Room matches screen.
    /// </summary>
    public class HideMatchesRoomSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Show invite friends room screen.
    /// </summary>
    public class ShowInviteFriendsRoomSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Hide invite friends room screen.
    /// </summary>
    public class HideInviteFriendsRoomSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// Fire when need to create game filters
    /// </summary>
    public class CreateRoomFiltersSignal : strange.extensions.signal.impl.Signal<System.Object>
    {

    }

    /// <summary>
    /// Fire when need to create matches room
    /// </summary>
    public class SaveRoomMatchesSignal : strange.extensions.signal.impl.Signal<System.Object>
    {

    }

    /// <summary>
    /// Creating creating room labels.
    /// </summary>
    public class CreateRoomLabelsSignal : strange.extensions.signal.impl.Signal<RoomLabelsType>
    {

    }

    /// <summary>
    /// Creating creating room sports.
    /// </summary>
    public class CreateRoomSportsSignal : strange.extensions.signal.impl.Signal
    {

    }





    /// <summary>
    /// Fired when click on one of room labels.
    /// </summary>
    public class SelectRoomLabelSignal : strange.extensions.signal.impl.Signal<RoomLabelItemView>
    {

    }



    /// <summary>
    /// This signal fired when we need to reload room matches because of matches and odds update.
    /// </summary>
    public class ReloadRoomMatchesCommandSignal : strange.extensions.signal.impl.Signal
    {
    }


    /// <summary>
    /// Fire when select sport in access room creating
    /// </summary>
    public class SelectRoomSportSignal : strange.extensions.signal.impl.Signal<CreateRoomSportItemView>
    {

    }


    /// <summary>
    /// Fire when click on match in access room creating , match on click signal
    /// </summary>
    public class CreateRoomMatchOnClickSignal : strange.extensions.signal.impl.Signal<CreateRoomMatchItemView>
    {

    }

    /// <summary>
    /// This signal fired then we need to create matches in creating room.
    /// </summary>
    public class CreateRoomMatchesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal will fired when we need to set match timers.
    /// </summary>
    public class SetMatchTimerCommandSignal : Signal<IUpdatableMatchTimer, MatchModel>
    {
    }


    /// <summary>
    /// This signal fired when we need to send request with data to create new room. 
    /// </summary>
    public class SendCreateRoomRequestSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// This signal will fire when we need to play room.
    /// </summary>
    public class ShowRoomDetailsSignal : strange.extensions.signal.impl.Signal<MultiplayerRoomModel>
    {

    }

    /// <summary>
    /// This signal will fired then we need to close room.
    /// </summary>
    public class HideRoomDetailesSignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// This signal will fired then we need to show room player view in room details page.
    /// </summary>
    public class ShowRoomPeopelsSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal will fired when we need to show bet in view in room details.
    /// </summary>
    public class ShowRoomBetInSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal will fired then we need to hide room bet in view in room details page.
    /// </summary>
    public class HideRoomBetInSignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// This signal fired then we click at play button in room details page.
    /// </summary>
    public class JoinMultiplayerRoomSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal will fired when we need to update room bettesrs list 
    /// </summary>
    public class UpdateRoomBettersSignal : strange.extensions.signal.impl.Signal<String, PlayerInfoModel, SelectedOddSideEnum>
    {

    }




    /// <summary>
    /// This signal fired when we need to show friends list in room details host screen.
    /// </summary>
    public class ShowFriendsListFromRoomDetailsSignal : strange.extensions.signal.impl.Signal<string>
    {

    }






    //******************************************
    //NOTIFICATIONS
    //******************************************


    /// <summary>
    /// This signal fired when we need to create invite in MP notification
    /// </summary>
    public class CreateInviteNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create room joined notification
    /// </summary>
    public class CreateRoomJoinedNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear room joined notification
    /// </summary>
    public class ClearRoomJoinedNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired when we need to clear invite notification
    /// </summary>
    public class ClearInviteNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired when we need to create betout notification
    /// </summary>
    public class CreateBetoutNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear betout notification
    /// </summary>
    public class ClearBetoutNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired when we need to create match starting notification
    /// </summary>
    public class CreateMatchStartingNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear match starting notification
    /// </summary>
    public class ClearMatchStartingNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired when we need to create match ended notification
    /// </summary>
    public class CreateMatchEndedNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear match ended notification
    /// </summary>
    public class ClearMatchEndedNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }

    /// <summary>
    /// This signal fired when we need to craete track real bet notification
    /// </summary>
    public class CreateTrackRealBetNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear track real bet notification
    /// </summary>
    public class ClearTrackRealBetNotificationSignal : strange.extensions.signal.impl.Signal<GameObject>
    {

    }




    /// <summary>
    /// This signal fired when we need to show popup message.
    /// </summary>
    public class ShowUIMessageSignal : strange.extensions.signal.impl.Signal<string, UILockerState>
    {

    }

    /// <summary>
    /// This signal fired when we need to show popup message.
    /// </summary>
    public class ShowUIMessageWithTwoButtonsSignal : strange.extensions.signal.impl.Signal<UILockerState, UIMessageInfo>
    {

    }


    /// <summary>
    /// This signal fired when we need to show UI loader
    /// </summary>
    public class ShowUILoaderSignal : strange.extensions.signal.impl.Signal<string>
    {

    }




    /// <summary>
    /// This signal fired when we need to hide UI loader
    /// </summary>
    public class HideUILoaderSignal : strange.extensions.signal.impl.Signal
    {

    }
}
