/*
 * StrangeIoC signal delivering one InBoxBetOutModel to its listeners on dispatch.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class ShowInBoxBetOutViewSignal : Signal<InBoxBetOutModel>
    {

    }
}
