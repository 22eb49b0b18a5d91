using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The side menu's friends: a loader, the Facebook login button, pages of ten friends in a wrap
/// list, and the invite button.
/// </summary>
public class FriendsMenuView : View
{
    public Signal<int> FillPageSignal = new Signal<int>();
    public Signal LogInSignal = new Signal();
    public Signal InviteSignal = new Signal();

    public List<FriendsPageView> Pages { get; private set; }
    public Transform WrapTransform { get; private set; }

    UIWrapContent _wrap;

    public void Init()
    {
        Pages = new List<FriendsPageView>();
        WrapTransform = transform.FindChild("Friends/WrapContainer");
        _wrap = WrapTransform.GetComponent<UIWrapContent>();
        _wrap.onInitializeItem += InitPage;
        EventDelegate.Set(transform.FindChild("FBLogInButton").GetComponent<UIButton>().onClick, LogInSignal.Dispatch);
        EventDelegate.Set(transform.FindChild("InviteFriendsButton").GetComponent<UIButton>().onClick, InviteSignal.Dispatch);
        EnableInvite(false);
    }

    /// <summary>
    /// realIndex runs from 0 down to minIndex, so its absolute value is the page shown by that
    /// recycled page view.
    /// </summary>
    void InitPage(GameObject go, int wrapIndex, int realIndex)
    {
        if (wrapIndex < Pages.Count)
        {
            Pages[wrapIndex].PageNumber = Mathf.Abs(realIndex);
            FillPageSignal.Dispatch(Pages[wrapIndex].PageNumber);
        }
    }

    public void ShowLoader(bool show)
    {
        transform.FindChild("Loader").gameObject.SetActive(show);
    }

    public void ShowFBLogInButton(bool show)
    {
        transform.FindChild("FBLogInButton").gameObject.SetActive(show);
    }

    public void EnableInvite(bool enable)
    {
        transform.FindChild("InviteFriendsButton").GetComponent<UIButton>().isEnabled = enable;
    }

    /// <summary>
    /// As the room people list: pages 0..maxPage map to real indices 0..-maxPage.
    /// </summary>
    public void SetMaxPage(int maxPage)
    {
        _wrap.maxIndex = 0;
        _wrap.minIndex = maxPage > 0 ? -maxPage : 0;
    }

    public void UpdateScroll()
    {
        _wrap.SortAlphabetically();
    }

    /// <summary>The page view now showing that page, null when none is.</summary>
    public FriendsPageView GetPageFriends(int pageNumber)
    {
        return Pages.FirstOrDefault(page => page.PageNumber == pageNumber);
    }

    public bool Holds(InviteFriendItemView item)
    {
        return Pages.Any(page => page.ListFriends.Contains(item));
    }
}
