/*
 * Fills the cash-out page from values its caller passes in, through child objects found by name.
 * Init caches the cash-out and close buttons and turns taps on cash-out and the favourite star
 * into signals. ShowCloseBtn and ShowBetOutBtn set the two buttons to opposite states, so exactly
 * one of them is shown. The Shirt and Draw children are switched by separate show and hide pairs.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The popup's cash-out page: the placed bet, what it would pay now, the side's shirt or the draw,
/// the cash-out button (or a close button when there is nothing to cash out) and the favourite star
/// of the bet's team.
/// </summary>
public class BetOutContainerView : View
{
    public Signal BetOutButtonSignal = new Signal();
    public Signal FavoriteStarSignal = new Signal();

    private UIButton _betOutButton;
    private GameObject _closeButton;

    public void Init()
    {
        _betOutButton = transform.FindChild("CashOutButton").GetComponent<UIButton>();
        _closeButton = transform.FindChild("BetOutClose").gameObject;
        EventDelegate.Set(_betOutButton.onClick, BetOutButtonSignal.Dispatch);
        EventDelegate.Set(transform.FindChild("FavoriteStar").GetComponent<UIButton>().onClick, FavoriteStarSignal.Dispatch);
    }

    private UILabel Label(string child)
    {
        return transform.FindChild(child).GetComponent<UILabel>();
    }

    /// <summary>
    /// Leaves the button visible but untappable; ShowCloseBtn hides it instead.
    /// </summary>
    public void SetActivBetOut(bool active)
    {
        _betOutButton.isEnabled = active;
    }

    public void ShowCloseBtn()
    {
        _betOutButton.gameObject.SetActive(false);
        _closeButton.SetActive(true);
    }

    public void ShowBetOutBtn()
    {
        _betOutButton.gameObject.SetActive(true);
        _closeButton.SetActive(false);
    }

    public void SetValueBetOut(double placedOdd, double toWin, double currentOdd, double stake, double betOutValue, int percentChange, string oddName, string status)
    {
        Label("OddName").text = oddName;
        Label("PlacedOdd").text = ApplicationModel.GetOdds(placedOdd);
        Label("CurrentOdd").text = ApplicationModel.GetOdds(currentOdd);
        // The cast cuts the fraction: a stake of 99.9 shows "99".
        Label("Stake").text = ((int)stake).ToString();
        // These two round halves to even, so 150.5 shows "150".
        Label("ToWin").text = Mathf.RoundToInt((float)toWin).ToString();
        Label("BetOutValue").text = Mathf.RoundToInt((float)betOutValue).ToString();
        // A change of -5 shows "-5%".
        Label("Percent").text = percentChange + "%";
        Label("Status").text = status;
    }

    public void HideDraw()
    {
        transform.FindChild("Draw").gameObject.SetActive(false);
    }

    public void ShowDraw()
    {
        transform.FindChild("Draw").gameObject.SetActive(true);
    }

    public void ShowShirt()
    {
        transform.FindChild("Shirt").gameObject.SetActive(true);
    }

    public void HideShirt()
    {
        transform.FindChild("Shirt").gameObject.SetActive(false);
    }

    public void FillShirt(TeamShirtModel shirt, string teamName, int bettersNumber)
    {
        var shirtTransform = transform.FindChild("Shirt");
        // Only the shirt's zone A colour tints the sprite.
        shirtTransform.GetComponent<UISprite>().color = Helpers.ColorConvertor.RGBFromString(shirt.HexZoneA);
        shirtTransform.FindChild("TeamName").GetComponent<UILabel>().text = teamName;
        SetBetters(bettersNumber);
    }

    public void SetBetters(int bettersNumber)
    {
        // The count sits under Shirt, so it can be set again without refilling the shirt.
        transform.FindChild("Shirt").FindChild("Betters").GetComponent<UILabel>().text = bettersNumber.ToString();
    }
}
