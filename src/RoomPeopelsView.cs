/*
 * Shows the list of betters for one side of a room. Init looks up the child widgets by name and
 * turns their clicks into CloseSignal and SelectBetsSideSignal. The list is a wrap content that
 * reuses a fixed pool of BetterContainers, and each item it asks for dispatches
 * InitBettersContainer with the pooled view and a row number. SetActiveDraw and SetActiveBetsSide
 * together decide which side highlights show.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

public class RoomPeopelsView : View
{
    public Transform UsersListTransform { get; private set; }

    private readonly Color32 DEACTIVE_COLOR_ODD = new Color32(170, 170, 170, 255);
    private readonly Color32 ACTIVE_COLOR_ODD = new Color32(16, 86, 158, 255);

    public Signal<SelectedOddSideEnum> SelectBetsSideSignal = new Signal<SelectedOddSideEnum>();
    public Signal CloseSignal = new Signal();
    public Signal<BettersView, int> InitBettersContainer = new Signal<BettersView, int>();
    public List<BettersView> BetterContainers = new List<BettersView>();

    public GameObject GameObject { get; private set; }

    private bool _isActiveDraw;
    public SelectedOddSideEnum SelectedBetSide { get; private set; }
    UIButton _closeButton;
    UIEventTrigger _homeBetsTrigger,
                    _drawBetsTrigger,
                    _awayBetsTrigger;
    GameObject _activeHome, _activeDraw, _activeAway;
    UISprite _activeDrawSprite;
    Collider _activeDrawCollider;

    UIWrapContent _bettersWrap;
    UIScrollView _usersScroll;

    public void Init()
    {
        GameObject = gameObject;
        Transform container = transform;
        // Children are found by name; a missing child makes FindChild return null, and the
        // GetComponent after it then throws.
        _closeButton = container.FindChild("CloseButton").GetComponent<UIButton>();

        Transform head = container.FindChild("Head");
        _homeBetsTrigger = head.FindChild("HomeBetsTarget").GetComponent<UIEventTrigger>();
        _drawBetsTrigger = head.FindChild("DrawBetsTarget").GetComponent<UIEventTrigger>();
        _awayBetsTrigger = head.FindChild("AwayBetsTarget").GetComponent<UIEventTrigger>();

        _activeHome = head.FindChild("ActiveHomeBets").gameObject;
        _activeDraw = head.FindChild("ActiveDrawBets").gameObject;
        _activeAway = head.FindChild("ActiveAwayBets").gameObject;

        _activeDrawSprite = _activeDraw.GetComponent<UISprite>();
        _activeDrawCollider = _drawBetsTrigger.GetComponent<Collider>();

        Transform usersHolder = container.FindChild("UsersList");
        UsersListTransform = usersHolder.FindChild("WrapContainer");

        _bettersWrap = UsersListTransform.GetComponent<UIWrapContent>();
        _bettersWrap.onInitializeItem += InitContainer;
        _usersScroll = usersHolder.GetComponent<UIScrollView>();

		EventDelegate.Add(_closeButton.onClick, CloseSignal.Dispatch);
		EventDelegate.Add(_homeBetsTrigger.onClick, () => SelectBetsSideSignal.Dispatch(SelectedOddSideEnum.Home));
		EventDelegate.Add(_drawBetsTrigger.onClick, () => SelectBetsSideSignal.Dispatch(SelectedOddSideEnum.Draw));
		EventDelegate.Add(_awayBetsTrigger.onClick, () => SelectBetsSideSignal.Dispatch(SelectedOddSideEnum.Away));
    }

    void InitContainer(GameObject go, int wrapIndex, int realIndex)
    {
        // wrapIndex picks the pooled view and is ignored past the pool's end. realIndex is made
        // positive because SetMaxContainers uses a negative range, so -3 becomes row 3.
        if(wrapIndex < BetterContainers.Count)
            InitBettersContainer.Dispatch(BetterContainers[wrapIndex], Mathf.Abs(realIndex));
    }

    internal void SetMaxContainers(int numberOfContainers)
    {
        // The wrap counts down from 0: five containers give the range -5..0, and none gives 0..1.
        if(numberOfContainers == 0)
        {
            _bettersWrap.maxIndex = 1;
            _bettersWrap.minIndex = 0;
        }
        else
        {
            _bettersWrap.maxIndex = 0;
            _bettersWrap.minIndex = 0 - numberOfContainers;
        }
    }

    public void SetActiveBetsSide(SelectedOddSideEnum oddSide)
    {
        SelectedBetSide = oddSide;
        _activeHome.SetActive(oddSide == SelectedOddSideEnum.Home);
        // When draw is not active, the draw highlight stays on whichever side is chosen, showing
        // the greyed draw cell.
        _activeDraw.SetActive(_isActiveDraw ? oddSide == SelectedOddSideEnum.Draw : true);
        _activeAway.SetActive(oddSide == SelectedOddSideEnum.Away);
    }

    internal void SetActiveDraw(bool	isActiveDraw)
    {
        _isActiveDraw = isActiveDraw;

        // An active draw gets the active colour and a tappable trigger; an inactive one shows its
        // highlight greyed and disables the collider.
        if(isActiveDraw)
        {
            _activeDrawSprite.color = ACTIVE_COLOR_ODD;
            _activeDrawCollider.enabled = isActiveDraw;
        }
        else
        {
            _activeDraw.SetActive(!isActiveDraw);
            _activeDrawSprite.color = DEACTIVE_COLOR_ODD;
            _activeDrawCollider.enabled = isActiveDraw;
        }
    }

    public void CloseView()
    {
        GameObject.SetActive(false);
    }

    internal void ShowView()
    {
        GameObject.SetActive(true);
    }

    internal void Reposition()
    {
        // Sorts the wrapped children by name, then resets the scroll to its start.
        _bettersWrap.SortAlphabetically();
        _usersScroll.ResetPosition();
    }
}
