using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The popup's head-to-head section: the past matches of the two teams.
/// </summary>
public class HeadToHeadContainerView : View
{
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
}
