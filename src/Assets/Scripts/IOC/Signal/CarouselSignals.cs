using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Update carousel when its active. If not active not update for save resources.
    /// </summary>
    public class CarouselIsActiveSignal : strange.extensions.signal.impl.Signal<bool>
    {

    }

    /// <summary>
    /// This signal fired when we need to change green button text.
    /// </summary>
    public class ChangeGreenButtonTextSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal create By1.2InSpinButton from BY2IN area.
    /// </summary>
    public class CreateMultipleBetInBetOutSignal : strange.extensions.signal.impl.Signal<int[]>
    {

    }

    /// <summary>
    /// This signal destroy match item view in current system.
    /// </summary>
    public class DestroyMatchItemViewSignal : strange.extensions.signal.impl.Signal<MatchItemView>
    {

    }

    /// <summary>
    /// This signal clone match item view and send it`s to match filter for change odds.
    /// </summary>
    public class CloneMatchItemViewSignal : strange.extensions.signal.impl.Signal<MatchItemView>
    {

    }
}
