/*
 * StrangeIoC signal delivering one ToolTipTYPE value to its listeners on dispatch.
 */
using strange.extensions.signal.impl;


namespace Assets.Scripts.IOC.Signal
{
    public class ShowToolTipSignal : Signal<ToolTipTYPE>
    {
    }
}
