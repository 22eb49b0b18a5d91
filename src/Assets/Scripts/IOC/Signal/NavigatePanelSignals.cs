using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fire and hide lobby canvas
    /// </summary>
    public class HideLobbySignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired and show lobby canvas.
    /// </summary>
    public class ShowLobbySignal : strange.extensions.signal.impl.Signal
    {

    }

}
