using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

/// <summary>
/// The room's join panel: the stake in coins and golden balls, and a button per side to join on.
/// </summary>
public class RoomBetInView : View
{
    public Signal<SelectedOddSideEnum> JoinSideSignal = new Signal<SelectedOddSideEnum>();

    public void Init()
    {
        foreach (var side in new[] { SelectedOddSideEnum.Home, SelectedOddSideEnum.Draw, SelectedOddSideEnum.Away })
        {
            var chosen = side;
            EventDelegate.Set(transform.FindChild("RoomBet" + side).GetComponent<UIButton>().onClick, () => JoinSideSignal.Dispatch(chosen));
        }
        Hide();
    }

    public void Show(int stake, int goldenBalls, bool activeDraw)
    {
        gameObject.SetActive(true);
        transform.FindChild("Stake").GetComponent<UILabel>().text = stake + " / " + goldenBalls;
        transform.FindChild("RoomBetDraw").gameObject.SetActive(activeDraw);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
