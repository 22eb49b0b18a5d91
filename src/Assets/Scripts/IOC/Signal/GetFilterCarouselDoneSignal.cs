/*
 * StrangeIoC signal passing one MatchTypeEnum value to its listeners.
 */
namespace Assets.Scripts.IOC.Signal
{
    public class GetFilterCarouselDoneSignal : strange.extensions.signal.impl.Signal<MatchTypeEnum>
    {
    }
}
