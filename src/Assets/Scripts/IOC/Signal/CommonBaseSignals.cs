/*
 * Declares shared UI signals for timers, message boxes, web streams, popups and mode unlocks.
 * Several of them carry typed payloads that listeners receive through Dispatch.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class HandleTimerUpdatingSignal : strange.extensions.signal.impl.Signal { }

    public class ShowMessageBoxSignal : Signal<MessageBoxInfo> { }

    /// <summary>
    /// Listeners receive a string and then a bool, by position.
    /// </summary>
    public class ShowWebStreamSignal : Signal<string, bool> { }

    public class ShowTimerForUnlock : Signal<System.DateTime> { }

    public class ShowPopupFTUEWinSignal : Signal<int>{ }

    public class OpenPopupSignal : strange.extensions.signal.impl.Signal { }

    public class ClosePopupSignal : strange.extensions.signal.impl.Signal { }

    public class ShowPopUpBetSizeSignal : strange.extensions.signal.impl.Signal { }

    public class UnlockNewModeSignal : Signal<ModeType> { }

    public class ShowUnlockLuckyBetPopupSignal : strange.extensions.signal.impl.Signal { }
}
