/*
 * Holds the multiplayer scene's root state: showing turns on the room list and registers a
 * back-button action, and hiding removes that action, signals the mediator and deactivates the
 * object. Init caches references and then hides the scene. Because the mediator subscribes only
 * after Init, that first hide does not reach the mediator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using GameEnums;

public class SceneMultiplayerView : strange.extensions.mediation.impl.View
{
    private GameObject _roomList;
	internal GameObject _gameObject;

	internal Signal OnClickHideMultiplayer = new Signal();

    internal void Init()
    {
        _roomList = transform.FindChild("RoomList").gameObject;
        _gameObject = gameObject;
        HideMultiplayer();
    }

    internal void ShowMultiplayer()
    {
        // The back button calls BackAction, which follows the same path as a hide click.
        BackButtonController.Instance.AddBackAction(BackAction,  gameObject.name);
        _roomList.SetActive(true);
    }

    private void BackAction()
    {
        HideMultiplayer();
    }

    public void HideMultiplayer()
    {
        BackButtonController.Instance.RemoveBackAction(BackAction);
        OnClickHideMultiplayer.Dispatch();

        HideView();
    }

	public void HideView()
	{
		gameObject.SetActive(false);
	}

    private IEnumerator HideMultiplayerCoroutine()
    {
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }
}
