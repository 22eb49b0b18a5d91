using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// A match in the match list or in a carousel container: teams, score, clock and the odds of its
/// first market; on the carousel, the bet it holds and how that bet's odds moved.
/// </summary>
public class MatchItemView : View
{
    internal MatchTimer timer = new MatchTimer();

    public MatchModel Match { get; private set; }
    public int MatchId { get; set; }
    public string BetID { get; set; }
    public bool IsLocked { get; set; }
    public ContainerView Container { get; set; }

    /// <summary>
    /// A new match item under that parent (a container of the carousel or the match list).
    /// </summary>
    public static MatchItemView Create(GameObject parent, MatchModel match)
    {
        var item = NGUITools.AddChild(parent, Resources.Load<GameObject>("Carousel/MatchItem")).GetComponent<MatchItemView>();
        item.SetMatch(match);
        return item;
    }

    public void SetMatch(MatchModel match)
    {
        Match = match;
        MatchId = match.MatchId;
        name = "Match" + match.MatchId;
        Label("HomeTeam").text = match.HomeTeam.TeamName;
        Label("AwayTeam").text = match.AwayTeam.TeamName;
        ShowScore();
        ShowOdds();
    }

    public void ShowScore()
    {
        Label("Score").text = Match.IsLive || Match.IsEnded ? Match.HomeScore + " : " + Match.AwayScore : "-";
    }

    /// <summary>
    /// Home, draw (where the sport has one) and away prices of the first market.
    /// </summary>
    public void ShowOdds()
    {
        var odd = Match.LiveOdds == null ? null : Match.LiveOdds.FirstOrDefault();
        Label("Odds").text = odd == null ? string.Empty : Match.IsActiveDraw
            ? ApplicationModel.GetOdds(odd.HomeOdd) + " | " + ApplicationModel.GetOdds(odd.XOdd) + " | " + ApplicationModel.GetOdds(odd.AwayOdd)
            : ApplicationModel.GetOdds(odd.HomeOdd) + " | " + ApplicationModel.GetOdds(odd.AwayOdd);
    }

    public void SetTime(string time)
    {
        Label("Timer").text = time;
    }

    /// <summary>
    /// The ring around a placed bet: how much its odds moved, in percent (0 fills half the ring).
    /// </summary>
    public void ShowProgress(int percent)
    {
        transform.FindChild("LoadingSprite").GetComponent<UISprite>().fillAmount = Mathf.Min(1f, Mathf.Max(0, 50 + percent) / 100f);
        Label("LabelPercent").text = percent + "%";
    }

    private UILabel Label(string child)
    {
        return transform.FindChild(child).GetComponent<UILabel>();
    }
}
