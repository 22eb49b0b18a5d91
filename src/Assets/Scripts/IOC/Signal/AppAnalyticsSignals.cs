using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to send data to google analytics.
    /// </summary>
    public class SendGALogEventSignal : strange.extensions.signal.impl.Signal<string, string, int>
    {

    }

    /// <summary>
    /// Carries no payload. It is a separate type from OpenFriendsMenuSignal, so binding one does
    /// not bind the other.
    /// </summary>
    public class OpenSideMenuFriendsSignal : strange.extensions.signal.impl.Signal
    {
    }

    
    
    /// <summary>
    /// Carries no payload.
    /// </summary>
    public class ShowInvitePopup : strange.extensions.signal.impl.Signal
    {

    }
    
    /// <summary>
    /// Unity analytics signal
    /// </summary>
    public class SendUnityAnalyticsEventSignal : strange.extensions.signal.impl.Signal<bool, string, System.Collections.Generic.Dictionary<string, string>>
    {
    }
}
