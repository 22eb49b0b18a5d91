/*
 * StrangeIoC signal carrying a string and two TimeSpan values, in that order.
 */
using System;
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class LockBetViewSignal : Signal<string, TimeSpan, TimeSpan>
    {
    }
}
