/*
 * Panel with a CreateRoomButton child. A press raises InternalCreateButtonSignal and then turns
 * the panel off, and ShowView turns it back on.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class MPTutorialLockerView : View
{
    private UIButton _createRoomButton;

    internal strange.extensions.signal.impl.Signal InternalCreateButtonSignal = new strange.extensions.signal.impl.Signal();

    internal void Init()
    {
        // If the CreateRoomButton child is missing, GetComponent is called on a null Transform and
        // Init throws a NullReferenceException.
        _createRoomButton = transform.FindChild("CreateRoomButton").GetComponent<UIButton>();

        EventDelegate.Set(_createRoomButton.onClick, OnCreateButton);
    }

    private void OnCreateButton()
    {
        InternalCreateButtonSignal.Dispatch();
        HideView();
    }

    internal void ShowView()
    {
        gameObject.SetActive(true);
    }

    internal void HideView()
    {
        gameObject.SetActive(false);
    }
}
