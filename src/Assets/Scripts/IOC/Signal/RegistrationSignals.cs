namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we load game info from server to cache
    /// </summary>
    public class GameInfoDownloadedSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// Signal show registration screen
    /// </summary>
    public class RegistrationScreenShowSignal : strange.extensions.signal.impl.Signal<bool>
    {

    }

    /// <summary>
    /// Signal registration with facebook
    /// </summary>
    public class RegistrationFacebookSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Signal registration as guest
    /// </summary>
    public class RegistrationGuestSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Signal for handle data which was returned from registration request
    /// </summary>
    public class RegistrationHandleDataSignal : strange.extensions.signal.impl.Signal
    {

    }
}
