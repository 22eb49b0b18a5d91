namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Dispatched once by the context when it launches; starts the game.
    /// </summary>
    public class StartSignal : strange.extensions.signal.impl.Signal { }
}
