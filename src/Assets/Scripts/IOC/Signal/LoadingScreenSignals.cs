using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal will be fired when loading status changed
    /// </summary>
    public class LoadingStatusChangedSignal : strange.extensions.signal.impl.Signal<string, float>
    {
    }

    /// <summary>
    /// This signal will be fired when carousel state should be changed
    /// </summary>
    public class SetActiveСarouselSignal : strange.extensions.signal.impl.Signal<bool>
    {
    }
}
