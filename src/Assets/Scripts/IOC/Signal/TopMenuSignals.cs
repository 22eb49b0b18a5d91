/*
 * Two StrangeIoC signals sharing a Transform-and-float payload; separate types keep their bindings
 * apart.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace Assets.Scripts.IOC.Signal
{
    public class InitScreenSportButtonClick : Signal<Transform, float>
    {
    }

    public class InitScreenLeagueButtonClick : Signal<Transform, float>
    {
    }
}
