using System;
using UnityEngine;

/// <summary>
/// One past match of the head-to-head section, told from the side of the popup's home team.
/// </summary>
public class HeadToHeadItemView : MonoBehaviour
{
    private UILabel _date;
    private UILabel _teams;
    private UILabel _score;

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        _date = transform.FindChild("Date").GetComponent<UILabel>();
        _teams = transform.FindChild("Teams").GetComponent<UILabel>();
        _score = transform.FindChild("Score").GetComponent<UILabel>();
    }

    /// <summary>
    /// The scroll views a drag on the item would move; with no drags here there is nothing to link.
    /// </summary>
    public void SetScroll(UIScrollView popupScroll, UIScrollView sectionScroll)
    {
    }

    /// <summary>
    /// The score is shown from the popup's home team: its goals first, and "W", "D" or "L".
    /// </summary>
    public void PopulateItemWithData(int popupHomeTeamId, DateTime date, int homeTeamId, int homeScore, int awayScore, string homeName, string awayName, TeamShirtModel homeShirt, TeamShirtModel awayShirt, string sportName)
    {
        bool asHome = popupHomeTeamId == homeTeamId;
        int own = asHome ? homeScore : awayScore;
        int other = asHome ? awayScore : homeScore;
        _date.text = date.ToString("dd.MM.yy");
        _teams.text = homeName + " - " + awayName;
        _score.text = homeScore + " : " + awayScore + " " + (own > other ? "W" : own < other ? "L" : "D");
    }
}
