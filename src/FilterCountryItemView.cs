using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// One item of the country filter bar; its tap selects it.
/// </summary>
public class FilterCountryItemView : View
{
    [Inject]
    public FilterCountryOnClickSignal FilterCountryOnClickSignal { get; set; }

    public CountryModel Country { get; private set; }

    public void Init(CountryModel country)
    {
        Country = country;
        name = country.CountryName;
        GetComponentInChildren<UILabel>().text = country.CountryName;
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => FilterCountryOnClickSignal.Dispatch(this));
    }
}
