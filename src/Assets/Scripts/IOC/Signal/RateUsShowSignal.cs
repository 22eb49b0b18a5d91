/*
 * StrangeIoC signal with no payload; dispatching it only notifies its listeners.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class RateUsShowSignal : strange.extensions.signal.impl.Signal
    {


    }
}
