namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Signal needed for update odds first time
    /// </summary>
    public class UpdateOddsAnimationFirstTimeSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Signal needed for update odds on carousel
    /// </summary>
    public class UpdateOddsAnimationOnCarouselSignal : strange.extensions.signal.impl.Signal<int, OddModel>
    {

    }

    /// <summary>
    /// Signal needed for start update status of green button
    /// </summary>
    public class UpdateGreenButtonStatusSignal : strange.extensions.signal.impl.Signal
    {
    }
}
