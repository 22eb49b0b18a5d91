/*
 * Two StrangeIoC signals with the same TeamModel and FavoriteActionEnum payload; separate types
 * keep their listeners apart.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class FavoriteMatchesUpdateSignal : strange.extensions.signal.impl.Signal<TeamModel, FavoriteActionEnum>
    {

    }

    public class FavoriteMatchesUpdateAfterSignal : strange.extensions.signal.impl.Signal<TeamModel, FavoriteActionEnum>
    {

    }
}
