using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The filter bar of the league items.
/// </summary>
public class FilterLeagueContainerView : View
{
    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
    }

    public GameObject AddItem()
    {
        return NGUITools.AddChild(gameObject, Resources.Load<GameObject>("FilterMenu/FilterLeagueItem"));
    }
}
