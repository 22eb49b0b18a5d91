using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The filter bar of the sport items.
/// </summary>
public class FilterSportContainerView : View
{
    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
    }

    public GameObject AddItem()
    {
        return NGUITools.AddChild(gameObject, Resources.Load<GameObject>("FilterMenu/FilterSportItem"));
    }
}
