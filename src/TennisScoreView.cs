using strange.extensions.mediation.impl;

/// <summary>
/// The set score of a tennis match, in place of the plain score.
/// </summary>
public class TennisScoreView : View
{
    public int MatchId { get; private set; }

    public void SetMatchId(int matchId)
    {
        MatchId = matchId;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetScore(string setScore)
    {
        GetComponentInChildren<UILabel>().text = setScore;
    }
}
