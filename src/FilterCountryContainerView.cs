using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The filter bar of the country items.
/// </summary>
public class FilterCountryContainerView : View
{
    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
    }

    public GameObject AddItem()
    {
        return NGUITools.AddChild(gameObject, Resources.Load<GameObject>("FilterMenu/FilterCountryItem"));
    }
}
