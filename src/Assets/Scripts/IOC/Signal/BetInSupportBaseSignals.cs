/*
 * Declares StrangeIoC signals for bet-in and bet-out completion and for shirt filling. Only
 * FillShirtSignal carries data.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// The second argument is an untyped object, so listeners must cast it themselves.
    /// </summary>
    public class FillShirtSignal : strange.extensions.signal.impl.Signal<TeamShirtModel, object> { }

    public class BetInSingleDoneSignal : strange.extensions.signal.impl.Signal { }

    public class BetInMultipleDoneSignal : strange.extensions.signal.impl.Signal { }

    public class BetOutMultipleDoneSignal : strange.extensions.signal.impl.Signal { }

    public class BetOutSingleDoneSignal : strange.extensions.signal.impl.Signal { }
}
