using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to create favorite sports.
    /// </summary>
    public class FavoritesCreateSportSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when creating favorite sports finished.
    /// </summary>
    public class FavoritesCreatingSportFinishedSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to update favorite sports.
    /// </summary>
    public class FavoritesUpdateSportSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when one of favorite sports clicked.
    /// </summary>
    public class FavoritesOnClickSportSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    /// <summary>
    /// This signal fired when we need to reposition favorite sports.
    /// </summary>
    public class FavoritesRepositionSportSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to set default favorite sport.
    /// </summary>
    public class FavoritesSetDefaultSportSignal : strange.extensions.signal.impl.Signal
    {

    }
}
