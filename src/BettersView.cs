using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// A row of the room people list: two players of the side.
/// </summary>
public class BettersView : View
{
    public GameObject GameObject
    {
        get { return gameObject; }
    }

    public Transform Transform
    {
        get { return transform; }
    }

    public void Init(string containerName)
    {
        name = containerName;
    }

    /// <summary>
    /// Shows these players; a missing second player leaves its place empty.
    /// </summary>
    public void Fill(PlayerInfoModel first, PlayerInfoModel second)
    {
        transform.FindChild("First").GetComponent<UILabel>().text = first == null ? string.Empty : first.PlayerLabel;
        transform.FindChild("Second").GetComponent<UILabel>().text = second == null ? string.Empty : second.PlayerLabel;
    }

    public void ExitView()
    {
        Fill(null, null);
    }
}
