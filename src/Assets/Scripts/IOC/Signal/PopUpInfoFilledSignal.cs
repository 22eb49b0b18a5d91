namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Dispatched once the opened match popup holds its match, state and bet types; its bet-out
    /// page follows.
    /// </summary>
    public class PopUpInfoFilledSignal : strange.extensions.signal.impl.Signal { }
}
