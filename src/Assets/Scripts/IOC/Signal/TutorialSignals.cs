using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to show tutorial.
    /// </summary>
    public class ShowTutorialSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to set tutorial screen.
    /// </summary>
    public class SetTutorialScreenSignal : strange.extensions.signal.impl.Signal<string>
    {

    }
}
