/*
 * StrangeIoC signal delivering one MatchModel to its listeners on dispatch.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class TennisScoreViewUpdateSignal : Signal<MatchModel>
    {

    }

}
