using strange.extensions.mediation.impl;
using strange.extensions.pool.api;
using UnityEngine;

/// <summary>
/// The popup's head-to-head section: the past matches of the two teams.
/// </summary>
public class HeadToHeadContainerView : View
{
    [Inject(PoolConstants.POPUP_INFO_HEAD_TO_HEAD)]
    public IPool<GameObject> Pool { get; set; }

    public UIScrollView HeadToHeadScroll
    {
        get { return GetComponent<UIScrollView>(); }
    }

    public Transform HeadToHeadContainer
    {
        get { return transform.FindChild("Items"); }
    }

    public void SetSportTypeSprite(string sportName)
    {
        transform.FindChild("SportType").GetComponent<UISprite>().spriteName = sportName + "_sport";
    }

    /// <summary>
    /// Hands every row back to its pool.
    /// </summary>
    public void Clear()
    {
        foreach (Transform item in HeadToHeadContainer)
        {
            Pool.ReturnInstance(item.gameObject);
            item.gameObject.SetActive(false);
        }
        HeadToHeadContainer.DetachChildren();
    }
}
