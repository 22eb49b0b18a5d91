using UnityEngine;

/// <summary>
/// A bravest better of the room's match: name, stake and the market bet on.
/// </summary>
public class BravestBettersItemView : MonoBehaviour
{
    internal int _betAmount;

    void Awake()
    {
        Init();
    }

    public void Init()
    {
    }

    public void SetData(string fbImage, string name, int betAmount, string oddName)
    {
        _betAmount = betAmount;
        Label("Name").text = name;
        Label("BetAmount").text = betAmount.ToString();
        Label("OddName").text = oddName;
    }

    /// <summary>
    /// The scroll views a drag on the item would move; with no drags here there is nothing to link.
    /// </summary>
    public void SetScroll(UIScrollView outerScroll, UIScrollView innerScroll)
    {
    }

    private UILabel Label(string child)
    {
        return transform.FindChild(child).GetComponent<UILabel>();
    }
}
