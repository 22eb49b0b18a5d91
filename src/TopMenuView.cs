/*
 * Top menu bar showing bankroll, golden balls, level, experience meter and avatar. Init caches
 * child objects and publishes the view through the static Instance. InitStatus then pushes new
 * values, tweening the two counters through DOINTText with thousands separators and playing a coin
 * animation when the bankroll grows. The label text also serves as the stored current value:
 * getIntFromString reads it back for comparisons, so both counter labels must hold digits, with or
 * without commas, before InitStatus is called.
 */
using System;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

public class TopMenuView : View
{
    private const int EXPERIENCE_MAX = 100;
    private const float EXPERIENCE_METER_STEP = 0.01f;

    [HideInInspector]
    public static TopMenuView Instance;

    private UITexture userAvatar;

    private UILabel _bankrollLabel;
    private UILabel _levelLabel;
    private UILabel _goldenBallLabel;

    private UISprite _experienceSprite;
    private UISprite _animCoinsSprite;

    private Transform _animCoinsTransform;
    private Transform _animElipseTransform;
    private Transform _animTopMenu;
    private Transform _bankRollTransform;

    private float _coinYStartPosition;
    /// <summary>
    /// Progress percent from the last InitStatus, read by UpdateExperienceMeter.
    /// </summary>
    private long _experienceValue;

    /// <summary>
    /// Stays false until the first InitStatus, so the first fill of the bankroll label never plays
    /// the coin animation.
    /// </summary>
    private bool firstInit;

    internal void Init()
    {
        Instance = this;

        _animTopMenu = transform.FindChild("MainInfo");

        _goldenBallLabel = _animTopMenu.FindChild("GoldenBallText").GetComponent<UILabel>();
        _bankRollTransform = _animTopMenu.FindChild("BankrollGoldCoin");
        _bankrollLabel = _bankRollTransform.GetComponentInChildren<UILabel>();
        _animCoinsTransform = _animTopMenu.FindChild("AnimCoin");
        // World-space Y that the coin snaps back to after each flight in DoCoinsAddAnimation.
        _coinYStartPosition = _animCoinsTransform.position.y;
        _animCoinsSprite = _animCoinsTransform.GetComponent<UISprite>();
        _animElipseTransform = _animTopMenu.FindChild("AnimElipse");

        var userContainer = transform.FindChild("UserContainer");
        userAvatar = userContainer.FindChild("UserImage").GetComponent<UITexture>();

        _experienceSprite = userContainer.FindChild("ExperienceMeter").GetComponent<UISprite>();
        _levelLabel = userContainer.FindChild("Level").GetComponentInChildren<UILabel>();
    }

    /// <summary>
    /// Strips the thousands separators written by SetDelimeter in the current culture, e.g.
    /// "12,500" becomes 12500; throws on any other non-digit text.
    /// </summary>
    private long getIntFromString(string str)
	{
		return long.Parse(str.Replace(",", string.Empty), System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands);
	}

    internal void InitStatus(Texture2D avatar, bool isLevelUp, int levelBonus, int MaxBet, int progressPercent, long goldenBallValue, long bankRoll, int level)
    {
        _experienceValue = progressPercent;

        // Example: the label shows "12,500" and a later call passes bankRoll 13000. The coin
        // animation plays and the label tweens to "13,000". On the first call only the tween runs.
        if ((bankRoll > getIntFromString(_bankrollLabel.text)) && firstInit)
        {
            DoCoinsAddAnimation();
        }

        firstInit = true;

        DOINTText(_bankrollLabel, bankRoll.ToString(), 1.5f, true, ScrambleMode.Numerals);
        DOINTText(_goldenBallLabel, goldenBallValue.ToString(), 1.5f, true, ScrambleMode.Numerals);

        _levelLabel.text = level.ToString();

        UpdateExperienceMeter();

        ShowFacebookAvatar(avatar);
    }

    /// <summary>
    /// The ellipse spins once over 1.5 s and then hides. Meanwhile the coin flies to the bankroll
    /// label's Y in 0.25 s, five times over, for 1.25 s in all. After each flight the coin takes a
    /// random sprite from "Coin (1)" to "Coin (4)", because the int Random.Range excludes 5. It
    /// then snaps back to its start Y, and the bankroll grows to 1.1 scale over 0.25 s and returns
    /// over 0.15 s.
    /// </summary>
    private void DoCoinsAddAnimation()
    {
        _animElipseTransform.gameObject.SetActive(true);
        _animCoinsTransform.gameObject.SetActive(true);

        _animElipseTransform.DORotate(new Vector3(0, 0, 360), 1.5f, RotateMode.FastBeyond360)
                            .SetEase(Ease.Linear)
                            .OnComplete(
                                () =>
                                    {
                                        _animElipseTransform.gameObject.SetActive(false);
                                    });

        _animCoinsTransform
            .DOMoveY(_bankrollLabel.transform.position.y, 0.25f)
            .SetLoops(5)
            .OnStepComplete(
                () =>
                    {
                        _animCoinsSprite.spriteName = String.Format("Coin ({0})", UnityEngine.Random.Range(1, 5));
                        _animCoinsTransform.position = new Vector3(_animCoinsTransform.position.x, _coinYStartPosition, _animCoinsTransform.position.z);

                        _bankRollTransform.DOScale(Vector3.one * 1.1f, 0.25f).OnComplete(
                                                      () =>
                                                      {
                                                          _bankRollTransform.DOScale(Vector3.one, 0.15f);
                                                      });
                    }).OnComplete(
                () =>
                    {
                        _animCoinsTransform.gameObject.SetActive(false);
                    });
    }

    public void DOINTText(UILabel target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
    {
        var startValue = target.text;
	    // When the old and new numbers are equal the tween is skipped, so a refresh with an
	    // unchanged value leaves the label as it is.
	    if (getIntFromString(startValue) == getIntFromString(endValue)) return;

        // The setter reformats each intermediate string, and OnComplete writes the final formatted
        // value so the label always ends with separators. SetTarget ties the tween to the label so
        // it can be looked up or killed by target.
        DOTween.To(() => target.text, x => target.text = SetDelimeter(x), endValue, duration).SetOptions(richTextEnabled, scrambleMode, scrambleChars)
               .SetTarget(target).OnComplete(() => target.text = SetDelimeter(endValue));
    }

    private string SetDelimeter(string value)
    {
        // "N0" uses the current culture's group separator, which getIntFromString reads back,
        // e.g. 12500 becomes "12,500".
        return Int64.Parse(value).ToString("N0");
    }

    internal void ShowPlaceholderAvatar()
    {
        userAvatar.mainTexture = null;
    }

    private void ShowFacebookAvatar(Texture2D avatar)
    {
        if (avatar != null)
        {
            userAvatar.mainTexture = avatar;
        }
    }

    private void UpdateExperienceMeter()
    {
        // Maps the percent to a fill amount: 0 gives 0.02, 50 gives 0.52 and 100 gives 1.02.
        _experienceSprite.fillAmount = _experienceValue * EXPERIENCE_METER_STEP + 0.02f;
    }
}
