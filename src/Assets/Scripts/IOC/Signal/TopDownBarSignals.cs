using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Listeners receive a bool and then two ints; the signal type fixes only their types and
    /// order.
    /// </summary>
    public class TopMenuUpdatePlayerStatsSignal : strange.extensions.signal.impl.Signal<bool,int,int>
    {

    }

    /// <summary>
    /// Has no payload, so listeners cannot tell which avatar failed or why.
    /// </summary>
    public class TopMenuShowPlaceholderAvatarSignal : strange.extensions.signal.impl.Signal
    {

    }
    
    /// <summary>
    /// This signal will fired when we need to show megawin panel with reward
    /// </summary>
    public class ShowMegaWinSignal : strange.extensions.signal.impl.Signal<int>
    {

    }
}
