/*
 * Keeps in-app notification cards in a child grid, creating each card from a prefab under the
 * Notifications resources folder.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The in-app notifications: a grid of cards.
/// </summary>
public class PopUpNotificationsView : View
{
    public UIGrid Grid
    {
        // The grid is looked up anew on each access, not cached.
        get { return transform.FindChild("Grid").GetComponent<UIGrid>(); }
    }

    public T AddCard<T>(string prefab) where T : NotificationItemView
    {
        return NGUITools.AddChild(Grid.gameObject, Resources.Load<GameObject>("Notifications/" + prefab)).GetComponent<T>();
    }
}
