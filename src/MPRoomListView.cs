/*
 * Runs the room list screen: it finds its scroll view, table, room-type buttons and spinner by
 * child name, turns button clicks into internal signals for its mediator, and keeps the
 * public/private highlight in step. Init must run first, because every other member uses the
 * references that FindUiElements caches. The spinner and the scroll-view reset run as coroutines
 * started by name, so the component must be active for them to start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using GameEnums;

public class MPRoomListView : strange.extensions.mediation.impl.View
{
	private UIScrollView _uiScrollView;
	private UITable _uiTable;

    /// <summary>
    /// Parent of the room rows; the mediator also shares it with the filter model.
    /// </summary>
    internal Transform RoomListContainer;

    #region General buttons
    private UIButton _publicRoomButton;
    private UIButton _createRoomButton;
    private UIButton _privatRoomButton;

    private GameObject _publicButtonActive;
    private GameObject _publicButtonNotActive;
    private GameObject _privateButtonActive;
    private GameObject _privateButtonNotActive;
    #endregion

    private GameObject _loader;

    internal Signal<RoomTypeEnum> InternalOnClickToChangeRoomType = new Signal<RoomTypeEnum>();
    internal Signal InternalOnClickCreateRoom = new Signal();

    internal void Init()
	{
        FindUiElements();
        SubscribeToOnClickButtons();
	}

	private void FindUiElements()
	{
        #region General gameObject
        RoomListContainer = transform.FindChild("RoomListContainer");
        _uiScrollView = RoomListContainer.GetComponent<UIScrollView>();
		_uiTable = RoomListContainer.GetComponent<UITable>();

        Transform roomTypeContainer = transform.FindChild("RoomTypeContainer");
        _publicRoomButton = roomTypeContainer.FindChild("PublicButton").GetComponent<UIButton>();
        _createRoomButton = roomTypeContainer.FindChild("CreateRoomButton").GetComponent<UIButton>();
        _privatRoomButton = roomTypeContainer.FindChild("PrivateButton").GetComponent<UIButton>();

        _publicButtonActive = _publicRoomButton.transform.FindChild("PublicButtonActive").gameObject;
        _publicButtonNotActive = _publicRoomButton.transform.FindChild("PublicButtonNotActive").gameObject;
        _privateButtonActive = _privatRoomButton.transform.FindChild("PrivateButtonActive").gameObject;
        _privateButtonNotActive = _privatRoomButton.transform.FindChild("PrivateButtonNotActive").gameObject;
        #endregion

        _loader = transform.FindChild("Loader").gameObject;
        // The spinner starts hidden.
        ShowLoader(false);
    }
	
    private void SubscribeToOnClickButtons()
    {
        _publicRoomButton.onClick.Add(new EventDelegate(OnClickPublicRoom));
        _createRoomButton.onClick.Add(new EventDelegate(OnClickCreateRoom));
        _privatRoomButton.onClick.Add(new EventDelegate(OnClickPrivateRoom));
    }

	/// <summary>
	/// Started by string name, so a second call while one is still pending starts another
	/// coroutine.
	/// </summary>
	internal void RepositionScrollView()
	{
		StartCoroutine("RepositionScrollViewCoroutine");
	}

	/// <summary>
	/// Setting repositionNow makes the table lay out its rows again on its next update. Waiting
	/// until the end of the frame lets that happen before ResetPosition snaps the scroll view to
	/// the new content bounds; otherwise it would measure the old layout.
	/// </summary>
	private IEnumerator RepositionScrollViewCoroutine()
	{
		_uiTable.repositionNow = true;
		yield return new WaitForEndOfFrame();
		_uiScrollView.ResetPosition();		
	}

    /// <summary>
    /// Updates only the highlight and dispatches nothing, so no rooms reload; any type other than
    /// Private highlights the public button.
    /// </summary>
    internal void OnClickRoomButtonProgramatically(RoomTypeEnum roomType)
    {
        if (roomType == RoomTypeEnum.Private)
        {
            SetPublicButtonActive(false);
        }
        else
        {
            SetPublicButtonActive(true);
        }
    }

    private void OnClickPublicRoom()
    {
        InternalOnClickToChangeRoomType.Dispatch(RoomTypeEnum.Public);
        SetPublicButtonActive(true);
    }

    private void OnClickCreateRoom()
    {
        InternalOnClickCreateRoom.Dispatch();
    }

    private void OnClickPrivateRoom()
    {
        InternalOnClickToChangeRoomType.Dispatch(RoomTypeEnum.Private);
        SetPublicButtonActive(false);
    }


    internal void SetDefaultRoomTypeButtonsState()
    {
        SetPublicButtonActive(true);
    }

    /// <summary>
    /// Flips both button pairs together, so exactly one child of each Active/NotActive pair is on:
    /// true shows public active and private inactive, false shows the reverse.
    /// </summary>
    private void SetPublicButtonActive(bool toActive)
    {
        _publicButtonNotActive.SetActive(!toActive);
        _publicButtonActive.SetActive(toActive);
        _privateButtonActive.SetActive(!toActive);
        _privateButtonNotActive.SetActive(toActive);
    }

    /// <summary>
    /// Starting and stopping with the same string name lets the stop call find the spin coroutine.
    /// </summary>
    internal void ShowLoader(bool show)
    {
        if (show)
        {
            _loader.SetActive(true);
            StartCoroutine("RunLoader");
        }
        else
        {
            StopCoroutine("RunLoader");   
            _loader.SetActive(false);
        }
    }

    /// <summary>
    /// Rotates the spinner by -30 degrees around z every 0.1 s, so a full turn takes 12 steps,
    /// about 1.2 s. It loops until it is stopped or the object is disabled.
    /// </summary>
    IEnumerator RunLoader()
    {
        Vector3 rotation = new Vector3(0, 0, -30);
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            _loader.transform.Rotate(rotation); 
        }
    }
}
