using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal will fired when we need to load scene MP .
    /// </summary>
    public class LoadSceneMultiplayerCommandSignal : strange.extensions.signal.impl.Signal<object>
    {

    }

    /// <summary>
    /// This signal will fired when we need to hide scene MP
    /// </summary>
    public class ClearRoomListCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to reposition items in Multiplayer room list.
    /// </summary>
    public class MPRoomListRepositionItemsSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we turn on public room button in Multiplayer room list.
    /// </summary>
    public class MPRoomListOnClickPublicRoomTypeButtonSignal : strange.extensions.signal.impl.Signal
    {

    }

    
    /// <summary>
    /// This signal fired when we turn on any room button in Multiplayer room list programmatically.
    /// </summary>
    public class MPRoomListOnClickRoomTypeButtonProgrammaticallySignal : strange.extensions.signal.impl.Signal<RoomTypeEnum>
    {

    }

    /// <summary>
    /// This signal fired when we need to get extended room details.
    /// </summary>
    public class GetExtendedRoomDetailsCommandSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    /// <summary>
    /// This signal fired when we need to invite players to created room.
    /// </summary>
    public class InvitePlayersToCreatedRoomSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    /// <summary>
    /// This signal fired when we need to create MP filter.
    /// </summary>
    public class MPFilterCreateSportCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create MP filter countries.
    /// </summary>
    public class MPFilterCreateCountryCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create MP filter leagues.
    /// </summary>
    public class MPFilterCreateLeagueCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create MP filter rooms.
    /// </summary>
    public class MPFilterCreateRoomsCommandSignal : strange.extensions.signal.impl.Signal<object>
    {

    }

    /// <summary>
    /// This signal fired when we need to destroy MP filter.
    /// </summary>
    public class MPFilterDestroySportsSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to destroy MP filter countries.
    /// </summary>
    public class MPFilterDestroyCountrySignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to destroy MP filter leagues.
    /// </summary>
    public class MPFilterDestroyLeagueSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when one of sports view clicked in MP filter carousel.
    /// </summary>
    public class MPFilterSportOnClickSignal : strange.extensions.signal.impl.Signal<MPFilterSportItemView>
    {

    }

    /// <summary>
    /// This signal fired when one of sports view clicked programmatically in MP filter carousel.
    /// </summary>
    public class MPFilterSportOnClickProgrammaticallySignal : strange.extensions.signal.impl.Signal<MPFilterSportItemView>
    {

    }

    /// <summary>
    /// This signal fired when one of countries view clicked in MP filter carousel.
    /// </summary>
    public class MPFilterCountryOnClickSignal : strange.extensions.signal.impl.Signal<string, UnityEngine.GameObject, bool>
    {

    }

    /// <summary>
    /// This signal fired when we need to click on first league in MP filter.
    /// </summary>
    public class MPFilterClickOnFirstLeagueSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when one of leagues view clicked in MP filter carousel.
    /// </summary>
    public class MPFilterLeagueOnClickSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    /// <summary>
    /// This signal fired when we need to reposition leagues view in MP filter carousel.
    /// </summary>
    public class MPFilterRepositionLeaguesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to turn on "Live" button in mp filter programmatically.
    /// </summary>
    public class MPFilterClickOnLiveProgrammaticallySignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to turn on "More" button in mp filter programmatically.
    /// </summary>
    public class MPFilterClickOnMoreProgrammaticallySignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal fired when we need to turn on "All" button in mp filter programmatically.
    /// </summary>
    public class MPFilterClickOnAllProgrammaticallySignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal fired when we need to turn on "Upcoming" button in mp filter programmatically.
    /// </summary>
    public class MPFilterClickOnUpcomingProgrammaticallySignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// This signal will fired when we need to create bottom line container.
    /// </summary>
    public class CreateBottomFriendsContainerCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear bottom line container.
    /// </summary>
    public class ClearBottomFriendsContainerCommandSignal : strange.extensions.signal.impl.Signal
    {

    }
}
