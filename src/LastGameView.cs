using System;
using UnityEngine;

/// <summary>
/// A recent match of one of the teams: date, the two teams with their shirts and the score.
/// </summary>
public class LastGameView : MonoBehaviour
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

    public void FillContent(DateTime date, int teamOneScore, int teamTwoScore, Color teamOneFirst, Color teamOneSecond, Color teamOneThird, Color teamTwoFirst, Color teamTwoSecond, Color teamTwoThird, string teamOneName, string teamTwoName, string sportName)
    {
        Label("Date").text = date.ToString("dd.MM.yy");
        Label("Teams").text = teamOneName + " - " + teamTwoName;
        Label("Score").text = teamOneScore + " : " + teamTwoScore;
        transform.FindChild("TeamOneShirt").GetComponent<UISprite>().color = teamOneFirst;
        transform.FindChild("TeamTwoShirt").GetComponent<UISprite>().color = teamTwoFirst;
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
