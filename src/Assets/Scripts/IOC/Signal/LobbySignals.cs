namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fires from lobby mediator when we need to setup favorites player.
    /// </summary>
    public class SetupFavoritesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when player start drag.
    /// </summary>
    public class MatchDragStartSignal : strange.extensions.signal.impl.Signal
    {

    }
}
