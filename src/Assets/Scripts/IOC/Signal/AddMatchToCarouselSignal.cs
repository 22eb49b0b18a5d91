using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal will fired when we need to add match to carousel.
    /// </summary>
    public class AddMatchToCarouselSignal : strange.extensions.signal.impl.Signal<string>
    {

    }
}
