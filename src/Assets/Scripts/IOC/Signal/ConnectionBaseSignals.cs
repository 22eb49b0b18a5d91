/*
 * Declares StrangeIoC signals for server connection, player info, match data and odds updates.
 * Many carry untyped object or object[] payloads, so each listener must know the expected layout
 * and cast the elements itself.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class ConnectToServerSignal : strange.extensions.signal.impl.Signal { }

    public class GetAllMatchesSignal : strange.extensions.signal.impl.Signal { }

    /// <summary>
    /// The payload is typed as object, so the compiler does not check what is passed and a wrong
    /// type only fails when a listener casts it.
    /// </summary>
    public class GetPlayerInfoSignal : Signal<object> { }

    public class GetPlayerInfoDoneSignal : strange.extensions.signal.impl.Signal { }

    public class GetExtendedMatchInfoSignal : Signal<object> { }

    public class GetExtendedMatchInfoForMPSignal : Signal<object> { }

    public class UpdateDataModelSignal : strange.extensions.signal.impl.Signal { }

    public class UpdatePlayerInfoSignal : Signal<UpdatePlayerInfoModel> { }

    public class UpdatePlayerAfterMultipleSignal : Signal<object> { }

    public class UpdatePlayerInfoDoneSignal : strange.extensions.signal.impl.Signal { }

    /// <summary>
    /// These object[] signals pass whole arrays, and the compiler does not check element count or
    /// types.
    /// </summary>
    public class UpdateOddsSignal: Signal<object[]> { }

    public class OnReceiveMatchesUpdateSignal : Signal<object[]> { }

    public class MakeServerBetOutSignal : Signal<object[]> { }

    public class OnReceivePlayerJoinSignal : Signal<object[]> { }

    public class OnReceiveMultiplayerBetOutSignal : Signal<object[]> { }

    /// <summary>
    /// Listeners receive a string and an int, in that order.
    /// </summary>
    public class MakeServerBetOutIfPopUpActiveSignal : Signal<string, int>
    {
        
    }


    public class GetGameInfoSignal : Signal<object> { }

    public class UpdateGameInfoSignal : strange.extensions.signal.impl.Signal { }
    
    /// <summary>
    /// Listeners receive an int, then the updated OddModel.
    /// </summary>
    public class MatchOddsUpdatedSignal : Signal<int, OddModel>
    {
    }
    
    public class UpdateMatchSignal : Signal<MatchModel>
    {
    }

    public class ConnectionSuccessfulSignal : strange.extensions.signal.impl.Signal { }
}
