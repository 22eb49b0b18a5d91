using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to share to facebook.
    /// </summary>
    public class ShareFacebookCommandSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    /// <summary>
    /// This signal fired when sharing to facebook started.
    /// </summary>
    public class StartSharingFBSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when sharing to facebook completed.
    /// </summary>
    public class CompleteSharingFBSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to get phone details.
    /// </summary>
    public class GetPhoneDetailsCommandSignal : strange.extensions.signal.impl.Signal
    {

    }
}
