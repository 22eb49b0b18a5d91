using UnityEngine;

/// <summary>
/// A team's row of the standings: its values per column, its name and shirt, the match's teams
/// marked.
/// </summary>
public class StandingsItemView : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    public void Init()
    {
    }

    public void FillContent(string[] values, string teamName, bool isPlayingTeam, Color firstColor, Color secondColor, Color thirdColor, string sportName)
    {
        Label("TeamName").text = teamName;
        Label("Values").text = string.Join(" ", values);
        transform.FindChild("Playing").gameObject.SetActive(isPlayingTeam);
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
