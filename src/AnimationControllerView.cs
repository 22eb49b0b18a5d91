/*
 * Empty view type that AnimationControllerMediator injects; its Init does nothing.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// AnimationControllerView
/// </summary>
public class AnimationControllerView : strange.extensions.mediation.impl.View
{
    public void Init()
    {
        
    }
}
