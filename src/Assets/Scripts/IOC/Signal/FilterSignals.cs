namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to load and create fake sports in left top corner.
    /// </summary>
    public class FilterLoaderFakeSportsSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to load and create fake matches.
    /// </summary>
    public class FilterLoaderFakeMatchsSignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// This signal will fired when we need show carousel scene because user selected showMore button.
    /// </summary>
    public class ShowCarouselSceneSignal : strange.extensions.signal.impl.Signal<MatchTypeEnum>
    {

    }

    /// <summary>
    /// This signal will fired when we need to switch between two states of
    /// push notification subscription.
    /// </summary>
    public class SwitchPushNotificationSubscriptionSignal : strange.extensions.signal.impl.Signal<bool>
    {

    }

    /// <summary>
    /// This signal will fired when we need to show/hide carousel menu
    /// </summary>
    public class FilterMenuStateChangedSignal : strange.extensions.signal.impl.Signal<MenuSettingsState>
    {

    }
}
