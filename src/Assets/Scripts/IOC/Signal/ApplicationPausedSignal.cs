/*
 * StrangeIoC signal that passes a single bool to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class ApplicationPausedSignal : Signal<bool>
    {

    }

}
