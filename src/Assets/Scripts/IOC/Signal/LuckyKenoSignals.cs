/*
 * Two StrangeIoC signals: one passes a ContainerView and AnimationType, the other nothing.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class RunLuckyAnimationSignal : Signal<ContainerView, AnimationType>
    {


    }

    public class StartLuckyAnimationSignal : strange.extensions.signal.impl.Signal
    {
    }
}
