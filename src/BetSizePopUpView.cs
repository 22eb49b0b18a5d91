/*
 * Finds a button for each of the five tiers as "BetSize" plus the tier name, and sends its tier on
 * a tap. Show activates the popup and labels one tier, so a full fill is one call per tier; Hide
 * deactivates it.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

/// <summary>
/// The stake tiers of a new room, each with its coins and golden balls.
/// </summary>
public class BetSizePopUpView : View
{
    public static readonly RoomStakeTypeEnum[] Tiers = { RoomStakeTypeEnum.Bronze, RoomStakeTypeEnum.Silver, RoomStakeTypeEnum.Gold, RoomStakeTypeEnum.Platinum, RoomStakeTypeEnum.Diamond };

    public Signal<RoomStakeTypeEnum> TierSignal = new Signal<RoomStakeTypeEnum>();

    public void Init()
    {
        foreach (var tier in Tiers)
        {
            // A per-iteration copy, so each button's lambda keeps its own tier.
            var chosen = tier;
            EventDelegate.Set(transform.FindChild("BetSize" + tier).GetComponent<UIButton>().onClick, () => TierSignal.Dispatch(chosen));
        }
        Hide();
    }

    public void Show(RoomStakeTypeEnum tier, int coins, int balls)
    {
        gameObject.SetActive(true);
        // 500 coins and 2 balls show "500 / 2".
        transform.FindChild("BetSize" + tier).GetComponentInChildren<UILabel>().text = coins + " / " + balls;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
