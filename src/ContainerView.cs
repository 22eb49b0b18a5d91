using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// A slot of a carousel screen; it holds at most one match item.
/// </summary>
public class ContainerView : View
{
    public MatchItemView MatchView { get; set; }

    public Transform Transform
    {
        get { return transform; }
    }
}
