using System;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The match carousel: its screens of bet containers, centred one at a time, over a background
/// for the match type. Hidden until it is set active.
/// </summary>
public class CarouselView : View
{
    public const int SCREENS = 3;

    /// <summary>
    /// Raised whenever a carousel page is centred.
    /// </summary>
    public static event Action onPageChangeAction;

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    public UICenterOnChild CenterOnChild;
    public TapjoyItem _tapjoyItem;

    private GameObject _content;
    private UISprite _background;

    public void Init()
    {
        _content = transform.FindChild("Content").gameObject;
        _background = _content.transform.FindChild("Background").GetComponent<UISprite>();
        _tapjoyItem = _content.transform.FindChild("TapjoyItem").GetComponent<TapjoyItem>();
        var screens = _content.transform.FindChild("Screens");
        CenterOnChild = screens.GetComponent<UICenterOnChild>();
        CenterOnChild.onCenter += centered => { if (onPageChangeAction != null) onPageChangeAction(); };

        for (int i = 1; i <= SCREENS; i++)
        {
            var screen = screens.FindChild("Screen" + i).GetComponent<CarouselScreenView>();
            screen.Init();
            CarouselModel.AddScreen(screen);
        }
    }

    protected override void Start()
    {
        base.Start();
        _content.SetActive(false);
    }

    public void SetBackground(MatchTypeEnum matchType)
    {
        _background.spriteName = matchType + "_background";
    }

    /// <summary>
    /// Shows or hides the carousel; shown, it centres its first screen.
    /// </summary>
    public void SetActiveСarousel(bool state, MatchTypeEnum matchType)
    {
        _content.SetActive(state);
        if (state)
        {
            CenterOnChild.CenterOn(CarouselModel.Screens[0].transform);
        }
    }
}
