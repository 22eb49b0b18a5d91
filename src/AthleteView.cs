using UnityEngine;

/// <summary>
/// A player of a team's line-up: name and shirt with its number.
/// </summary>
public class AthleteView : MonoBehaviour
{
    public Transform Transform
    {
        get { return transform; }
    }

    void Awake()
    {
        Init();
    }

    public void Init()
    {
    }

    public void FillContent(string name, string shirtNumber, Color firstColor, Color secondColor, Color thirdColor, string sportName)
    {
        Label("Name").text = name;
        Label("ShirtNumber").text = shirtNumber;
        transform.FindChild("Shirt").GetComponent<UISprite>().color = firstColor;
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
