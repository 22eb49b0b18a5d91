using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal will fired when we need to upload player credits to UI.
    /// </summary>
    public class UpdatePlayerCreditsSignal : strange.extensions.signal.impl.Signal<object>
    {

    }
    /// <summary>
    /// Fired when we start load friends from Facebook in game init command.
    /// </summary>
    public class StartLoadingFriendsCommandSignal : Signal<LoadedFriendsSource>
    {

    }

    /// <summary>
    /// This signal will be fired when loading friends complete.
    /// </summary>
    public class LoadingFriendsCompleteSignal : Signal<LoadedFriendsSource>
    {

    }
}
