using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// This signal fired when we need to load carousel.
    /// </summary>
    public class LoadCarouselCommandSignal : strange.extensions.signal.impl.Signal<object>
    {

    }

    /// <summary>
    /// This signal fired when we need to reload carousel matches.
    /// </summary>
    public class ReloadCarouselMatchesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to destroy filter matches.
    /// </summary>
    public class FilterDestroyMatchesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create filter sports.
    /// </summary>
    public class FilterCreateSportSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create filter countries.
    /// </summary>
    public class FilterCreateCountrySignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create filter leagues.
    /// </summary>
    public class FilterCreateLeagueSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to clear filter matches.
    /// </summary>
    public class FilterClearMatchesSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to create filter match.
    /// </summary>
    public class FilterCreateMatchSignal : strange.extensions.signal.impl.Signal<object>
    {

    }

    /// <summary>
    /// This signal fired when one of countries view clicked in filter.
    /// </summary>
    public class FilterCountryOnClickSignal : strange.extensions.signal.impl.Signal<FilterCountryItemView>
    {

    }

    /// <summary>
    /// This signal fired when one of sports view clicked in filter.
    /// </summary>
    public class FilterSportOnClickSignal : strange.extensions.signal.impl.Signal<FilterSportItemView>
    {

    }

    /// <summary>
    /// This signal fired when one of leagues view clicked in filter.
    /// </summary>
    public class FilterLeagueOnClickSignal : strange.extensions.signal.impl.Signal<FilterLeagueItemView>
    {

    }
}
