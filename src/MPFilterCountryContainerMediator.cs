using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The multiplayer country bar: made known to the filter model; a tapped country becomes the
/// active one (and its leagues are offered).
/// </summary>
public class MPFilterCountryContainerMediator : Mediator
{
    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public MPFilterDestroyCountrySignal MPFilterDestroyCountrySignal { get; set; }

    [Inject]
    public MPFilterCountryOnClickSignal MPFilterCountryOnClickSignal { get; set; }

    public override void OnRegister()
    {
        MPFilterModel.CountryContainer = this;
        MPFilterDestroyCountrySignal.AddListener(DestroyCountries);
        MPFilterCountryOnClickSignal.AddListener(SelectCountry);
    }

    public override void OnRemove()
    {
        MPFilterDestroyCountrySignal.RemoveListener(DestroyCountries);
        MPFilterCountryOnClickSignal.RemoveListener(SelectCountry);
    }

    /// <summary>
    /// An item for that country; its tap selects it.
    /// </summary>
    public void AddCountry(string countryName)
    {
        var item = NGUITools.AddChild(gameObject, Resources.Load<GameObject>("FilterMenu/FilterCountryItem"));
        item.name = "MP" + countryName;
        item.GetComponentInChildren<UILabel>().text = countryName;
        EventDelegate.Set(item.GetComponent<UIButton>().onClick, () => MPFilterCountryOnClickSignal.Dispatch(countryName, item, true));
    }

    private void DestroyCountries()
    {
        NGUITools.DestroyChildren(transform);
    }

    private void SelectCountry(string countryName, GameObject item, bool byPlayer)
    {
        MPFilterModel.ActiveCountry = countryName;
    }
}
