/*
 * Decides when one-time onboarding tooltips in ToolTipView start and stops them when related UI
 * events fire. Every signal listener and both C# events are attached in OnRegister and detached in
 * OnRemove in matching pairs. Whether a tooltip has been shown is kept in PlayerPrefsJSON keys,
 * and many tooltips check for an earlier key first, which chains the hints: progress, then
 * carousel, then lucky bet and side-menu open, then stats or leaderboards, then favourites.
 * Mega-win highlighters are the only in-memory state: OnShowToolTip fills the two lists and
 * StopMegaWin empties them.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using Assets.Scripts.IOC.Signal;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// Class for interactive with ToolTip View 
/// </summary>
public class ToolTipMediator : Mediator
{
    #region Constants (2)

    private const int beforeBetOutTooltip = 4;
    private const int beforeBetOutFavouritesTooltip = 2;

    #endregion Constants

    #region Fields (3)

    /// <summary>
    /// Link to views
    /// </summary>
    private BetInContainerView betInView;

    /// <summary>
    /// Player Container which will be highlighted during Mega Win
    /// </summary>
    private List<GameObject> _megaWinHighlighters = new List<GameObject>();
    /// <summary>
    /// Runs parallel to _megaWinHighlighters; each tween loops the alpha of a sprite inside one
    /// highlighter, so StopMegaWin kills these before destroying the objects.
    /// </summary>
    private List<Tween> _megaWinHighlightersTweens = new List<Tween>();
    #endregion Fields

    #region Properties (24)

    [Inject]
    public CarouselModel CarouselModel
    {
        get;
        set;
    }

    [Inject]
    public ToolTipView View
    {
        get;
        set;
    }

    [Inject]
    public ShowToolTipSignal ShowToolTipSignal
    {
        get;
        set;
    }

    [Inject]
    public PopUpInfoModel PopUpInfoModel
    {
        get;
        set;
    }

    [Inject]
    public BetInModel BetInModel
    {
        get;
        set;
    }

    [Inject]
    public PlayerInfoModel PlayerInfoModel
    {
        get;
        set;
    }

    [Inject]
    public ShowWebStreamSignal ShowWebStreamSignal
    {
        get;
        set;
    }

    [Inject]
    public BetOutSignal BetOutSignal
    {
        get;
        set;
    }

    [Inject]
    public MatchDragStartSignal MatchDragStartSignal
    {
        get;
        set;
    }

    [Inject]
    public PopUpInfoCloseSignal PopUpInfoCloseSignal
    {
        get;
        set;
    }

    [Inject]
    public PopUpInfoOpenSignal PopUpInfoOpenSignal
    {
        get;
        set;
    }
    [Inject]
    public PopUpInfoCreatingCompleteSignal PopUpInfoCreatingCompleteSignal
    {
        get;
        set;
    }

    [Inject]
    public ChangeOddSideSignal ChangeOddSideSignal
    {
        get;
        set;
    }

    [Inject]
    public CarouselIsActiveSignal CarouselIsActiveSignal
    {
        get;
        set;
    }

    [Inject]
    public ShowUnlockLuckyBetPopupSignal ShowUnlockLuckyBetPopupSignal
    {
        get;
        set;
    }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal
    {
        get;
        set;
    }

    [Inject]
    public OpenPerformanceMenuSignal OpenPerformanceMenuSignal
    {
        get;
        set;
    }

    [Inject]
    public OpenSideMenuSignal OpenSideMenuSignal
    {
        get;
        set;
    }

    [Inject]
    public SideMenuClosedSignal SideMenuClosedSignal
    {
        get;
        set;
    }

    [Inject]
    public OpenFavouritesSignal OpenFavouritesSignal
    {
        get;
        set;
    }

    [Inject]
    public CloseAllTopMenuSignal CloseAllTopMenuSignal
    {
        get;
        set;
    }

    [Inject]
    public PrepareLeaderBoardContainerSignal PrepareLeaderBoardContainerSignal
    {
        get;
        set;
    }

    [Inject]
    public FavoriteMatchesUpdateAfterSignal FavoriteMatchesUpdateAfterSignal
    {
        get;
        set;
    }

    [Inject]
    public SetupFavoritesSignal SetupFavoritesSignal
    {
        get;
        set;
    }

    #endregion Properties

    #region Methods (23)

    /// <summary>
    /// Start of game after loading
    /// </summary>
    public override void OnRegister()
    {
        View.Init();

        MatchDragStartSignal.AddListener(OnMatchDragStartSignal);
        ShowToolTipSignal.AddListener(OnShowToolTip);
        ShowWebStreamSignal.AddListener(OnShowWebStream);
        PopUpInfoCloseSignal.AddListener(OnPopUpInfoClose);
        CarouselIsActiveSignal.AddListener(OnCarousel);
        PopUpInfoOpenSignal.AddListener(OnPopUpInfoOpen);
        PopUpInfoCreatingCompleteSignal.AddListener(OnPopupInfoOpened);
        ChangeOddSideSignal.AddListener(ChangeOddSide);
        BetOutSignal.AddListener(OnBetOut);
        OpenPerformanceMenuSignal.AddListener(OnOpenSideMenu);
        SideMenuClosedSignal.AddListener(OnCloseSideMenu);
        OpenFavouritesSignal.AddListener(OnFavourites);
        CloseAllTopMenuSignal.AddListener(OnCloseAllTopMenu);
        // Preparing the leaderboard container reuses the close-all handler, so it stops the same
        // three side-menu tooltips.
        PrepareLeaderBoardContainerSignal.AddListener(OnCloseAllTopMenu);
        FavoriteMatchesUpdateAfterSignal.AddListener(FavoriteMatchesUpdateAfter);
        SetupFavoritesSignal.AddListener(View.sideMenuFavouritesToolTip.StopAnim);

        // CarouselView.onPageChangeAction is static, so it keeps this mediator reachable and
        // calling back until OnRemove unsubscribes it.
        CarouselView.onPageChangeAction += OnCarouselPageCenter;
        PopUpInfoModel.View._centerOnChild.onCenter += OnPopupInfoPageCenter; 
    }

   

    /// <summary>
    /// Disposing event
    /// </summary>
    public override void OnRemove()
    {
        MatchDragStartSignal.RemoveListener(OnMatchDragStartSignal);
        ShowToolTipSignal.RemoveListener(OnShowToolTip);
        ShowWebStreamSignal.RemoveListener(OnShowWebStream);
        PopUpInfoCloseSignal.RemoveListener(OnPopUpInfoClose);
        CarouselIsActiveSignal.RemoveListener(OnCarousel);
        PopUpInfoOpenSignal.RemoveListener(OnPopUpInfoOpen);
        PopUpInfoCreatingCompleteSignal.RemoveListener(OnPopupInfoOpened);
        ChangeOddSideSignal.RemoveListener(ChangeOddSide);
        BetOutSignal.RemoveListener(OnBetOut);
        OpenPerformanceMenuSignal.RemoveListener(OnOpenSideMenu);
        SideMenuClosedSignal.RemoveListener(OnCloseSideMenu);
        OpenFavouritesSignal.RemoveListener(OnFavourites);
        CloseAllTopMenuSignal.RemoveListener(OnCloseAllTopMenu);
        PrepareLeaderBoardContainerSignal.RemoveListener(OnCloseAllTopMenu);
        FavoriteMatchesUpdateAfterSignal.RemoveListener(FavoriteMatchesUpdateAfter);
        // A new delegate with the same target and method compares equal, so this removes the
        // listener only if sideMenuFavouritesToolTip is still the object bound at registration.
        SetupFavoritesSignal.RemoveListener(View.sideMenuFavouritesToolTip.StopAnim);

        // Unsubscribes from the static and popup events so they no longer call a removed mediator.
        CarouselView.onPageChangeAction -= OnCarouselPageCenter;
        PopUpInfoModel.View._centerOnChild.onCenter -= OnPopupInfoPageCenter;
    }

    private void FavoriteMatchesUpdateAfter(TeamModel team, FavoriteActionEnum favorite)
    {
        View.betOuFavouritestToolTip.StopAnim();
    }

	/// <summary>
	/// Method for listening Match Drag Start Signal
	/// </summary>
    private void OnMatchDragStartSignal()
    {
        View.progressToolTip.Stop();
    }

    /// <summary>
    /// Stops the stats, leaderboards and favourites side-menu tooltips; the side-menu-closed signal
    /// does the same in OnCloseSideMenu.
    /// </summary>
    private void OnCloseAllTopMenu()
    {
        View.sideMenuStatsToolTip.StopAnimation();
        View.sideMenuLeaderboardsToolTip.StopAnim();
        View.sideMenuFavouritesToolTip.StopAnim();
    }

    /// <summary>
    /// Opening favourites hides the other two side-menu hints, and the favourites hint is offered
    /// only to players with a null or empty favourite-team list.
    /// </summary>
    private void OnFavourites()
    {
        View.sideMenuStatsToolTip.StopAnimation();
        View.sideMenuLeaderboardsToolTip.StopAnim();

        if (
            (PlayerInfoModel.FavoriteTeams == null) ||
            (PlayerInfoModel.FavoriteTeams.Count == 0)
            )
        {
            // MonoBehaviour.Invoke finds the method by its string name after one second, so
            // renaming RunFavourites silently stops this hint.
            Invoke("RunFavourites", 1);
        }
    }

    private void RunFavourites()
    {
        // Runs only once the stats tooltip step is recorded and only the first time, because the
        // favourites key is written straight after.
        if(PlayerPrefsJSON.HasKey("pp_sideMenuStatsToolTip") && !PlayerPrefsJSON.HasKey("pp_sideMenuFavouritesToolTip"))
        {
            View.sideMenuFavouritesToolTip.RunAnimation();
            PlayerPrefsJSON.SetInt("pp_sideMenuFavouritesToolTip", 1, true);
        }
    }

    /// <summary>
    /// Opening the side menu hides the open-menu hint and schedules the leaderboards check one
    /// second later.
    /// </summary>
    private void OnOpenSideMenu()
    {
        View.sideMenuOpenToolTip.StopAnim();

        Invoke("SideMenuLeaderboardsTooltip", 1);

        // When the open-menu hint was shown but stats was not, runs the stats hint and also marks
        // leaderboards as shown. The delayed SideMenuLeaderboardsTooltip then finds the stats key
        // and does nothing, so only one of the two hints appears.
        if (PlayerPrefsJSON.HasKey("pp_openSideMenuToolTip") && !PlayerPrefsJSON.HasKey("pp_sideMenuStatsToolTip"))
        {
            View.sideMenuStatsToolTip.RunAnimation();
            PlayerPrefsJSON.SetInt("pp_sideMenuStatsToolTip", 1, true);
            PlayerPrefsJSON.SetInt("pp_sideMenuLeaderboardsToolTip", 1, true);
        }
    }

    private void SideMenuLeaderboardsTooltip()
    {
        // Covers the player who opened the side menu without the open-menu hint. It marks all
        // three keys, so the SIDEMENUOPEN and stats hints can no longer appear afterwards.
        if (!PlayerPrefsJSON.HasKey("pp_sideMenuStatsToolTip") && !PlayerPrefsJSON.HasKey("pp_sideMenuLeaderboardsToolTip"))
        {
            View.sideMenuLeaderboardsToolTip.RunAnimation();
            PlayerPrefsJSON.SetInt("pp_sideMenuStatsToolTip", 1, true);
            PlayerPrefsJSON.SetInt("pp_sideMenuLeaderboardsToolTip", 1, true);
            PlayerPrefsJSON.SetInt("pp_openSideMenuToolTip", 1, true);
        }
    }

    private void OnCloseSideMenu()
    {
        View.sideMenuStatsToolTip.StopAnimation();
        View.sideMenuLeaderboardsToolTip.StopAnim();
        View.sideMenuFavouritesToolTip.StopAnim();
    }

    private void OnBetOut()
    {
        View.betOutToolTip.StopAnim();
        View.betOuFavouritestToolTip.StopAnim();        
        View.secondBetOutToolTip.StopAnim();
    }

    /// <summary>
    /// Called when the popup info pager centres a page; the page game object's name selects which
    /// hints stay.
    /// </summary>
    private void OnPopupInfoPageCenter(GameObject centeredObject)
    {
        // Leaving the "1_BetOut" page hides the second bet-out hint.
        if(centeredObject.name != "1_BetOut")
        {
            View.secondBetOutToolTip.StopAnim();
        }

        // Returning to "0_BetIn" with a bet whose side is still Undefined offers the choose-side
        // hint again. Any other page, or a missing bet, hides it.
        if (centeredObject.name == "0_BetIn" && BetInModel.BetModel != null && BetInModel.BetModel.OddSide == SelectedOddSideEnum.Undefined)
        {
            OnPopupInfoOpened();            
        }
        else
        {
            View.betInChooseSideToolTip.StopAnim();
        }
    }

    private void OnCarouselPageCenter()
    {
        // The static carousel event can fire while View is null, so nothing runs then.
        if (View != null)
        {
            TurnOnLuckyBet();

            View.carouselToolTip.StopAnim();
            View.beforeMegaToolTip.StopAnim();
        }
    }

    private void TurnOnLuckyBet()
    {
        // Lucky bet unlocks once: the carousel is active, lucky bet is not yet on, and the
        // carousel hint has been shown.
        if (
            CarouselModel.IsActive &&
            !CarouselModel.IsLuckyBetOn &&
            PlayerPrefsJSON.HasKey("pp_carouselToolTip")
            )
        {
            // Set before the SIDEMENUOPEN call below because that case checks IsLuckyBetOn; it
            // also stops later page changes from repeating the unlock.
            CarouselModel.IsLuckyBetOn = true;
            ShowUnlockLuckyBetPopupSignal.Dispatch();
            ChangeGreenButtonTextSignal.Dispatch();

            // The side-menu-open hint is offered only if the player has at least one sport
            // performance entry.
            if(PlayerInfoModel.Performance.SportPerformance.Count > 0)
            {
                OnShowToolTip(ToolTipTYPE.SIDEMENUOPEN);
            }
        }
    }

    /// <summary>
    /// Both parameters are unused; the signature only matches the popup-open signal's listener
    /// shape.
    /// </summary>
    private void OnPopUpInfoOpen(strange.extensions.signal.api.IBaseSignal baseSignal, object[] objects)
    {
        View.sideMenuOpenToolTip.StopAnim();
        View.beforeMegaToolTip.StopAnim();
        View.progressToolTip.Stop();
        StopMegaWin();
    }

    private void ChangeOddSide()
    {
        View.betInChooseSideToolTip.StopAnim();
    }

    /// <summary>
    /// The choose-side hint shows only while the real-world FTUE flag is false;
    /// OnPopupInfoPageCenter calls this too.
    /// </summary>
    private void OnPopupInfoOpened()
    {
        if(!PlayerInfoModel.RealWorldFTUECompletedFlag)
        {
            View.betInChooseSideToolTip.StartAnimation();
        }
    }

    private void OnShowWebStream(string s, bool b)
    {
        View.streamToolTip.StopAnim();
        View.betOutToolTip.StopAnim();
        View.betOuFavouritestToolTip.StopAnim();
        View.secondBetOutToolTip.StopAnim();
    }

    private void OnPopUpInfoClose()
    {
        View.streamToolTip.StopAnim();
        View.betOutToolTip.StopAnim();
        View.betInChooseSideToolTip.StopAnim();
        View.betOuFavouritestToolTip.StopAnim();
        View.secondBetOutToolTip.StopAnim();
    }

    /// <summary>
    /// An inactive carousel stops every carousel-related hint and the mega-win highlight. An active
    /// virtual carousel only hides the carousel hint.
    /// </summary>
    private void OnCarousel(bool isActive)
    {
        if (!isActive)
        {
            View.carouselToolTip.StopAnim();            
            View.beforeMegaToolTip.StopAnim();
            View.sideMenuOpenToolTip.StopAnim();
            StopMegaWin();
            View.progressToolTip.Stop();
        }

        if (isActive)
        {
            if(CarouselModel.CarouselType == MatchTypeEnum.Virtual)
            {
                View.carouselToolTip.StopAnim();                
            }            
        }
    }

    /// <summary>
    /// Method for listening Show tooltip signal
    /// </summary>
    /// <param name="type">type of the tool tip. <see cref="ToolTipTYPE"/></param>
    private void OnShowToolTip(ToolTipTYPE type)
    {
        switch (type)
        {
            case ToolTipTYPE.CAROUSEL:
                // The return leaves the whole method, so the carousel hint needs every container
                // to hold a match view. It also needs the progress hint to have been shown
                // already.
                foreach (ContainerView container in CarouselModel.ContainersList)
                {
                    if (container.MatchView == null) return;
                }

                if (!PlayerPrefsJSON.HasKey("pp_carouselToolTip") && PlayerPrefsJSON.HasKey("pp_progressToolTip"))
                {
                    View.carouselToolTip.RunAnimation();
                    PlayerPrefsJSON.SetInt("pp_carouselToolTip", 1, true);
                }

                break;
            case ToolTipTYPE.BEFORE_MEGA:
                // Reacts to the first empty container. If the key already exists the loop just
                // runs on without effect.
                foreach (ContainerView container in CarouselModel.ContainersList)
                {
                    if (container.MatchView != null) continue;
                    if (!PlayerPrefsJSON.HasKey("pp_beforeMegaToolTip"))
                    {
                        // Counts every empty container for the text; for example, 5 containers
                        // with 2 filled gives "Place 3 more bets for a chance to Mega Win".
                        View.beforeMegaToolTipGO.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = 
                            "Place " + CarouselModel.ContainersList.Where(i => i.MatchView == null).Count() + " more bets for a chance to Mega Win";

                        View.beforeMegaToolTip.RunAnimation();
                        PlayerPrefsJSON.SetInt("pp_beforeMegaToolTip", 1, true);

                        // Leaves only the foreach; the break below then leaves the switch.
                        break;
                    }
                }

                break;
            case ToolTipTYPE.STREAM:
                if (!PlayerPrefsJSON.HasKey("pp_streamButtonToolTip") && !View.betOutFavouritesToolTipGO.activeSelf)
                {
                    View.streamToolTip.RunAnimation();
                    PlayerPrefsJSON.SetInt("pp_streamButtonToolTip", 1, true);
                }

                break;
            case ToolTipTYPE.BETOUT:
                // pp_betOutToolTip counts BETOUT calls, starting from 0 when absent. Call 1 stores
                // 1. Call 2 stores 2 and runs the favourites hint. Call 3 sees 2, shows the second
                // hint and stores 3. Call 4 sees 3, runs the bet-out hint and stores 5. Later
                // calls count on from 6.
                if (PlayerPrefsJSON.GetInt("pp_betOutToolTip", 0) == 2)
                {
                    ShowSecondBetOutTooltip();
                }

                // HasKey guards GetInt without a default here.
                if (PlayerPrefsJSON.HasKey("pp_betOutToolTip") && PlayerPrefsJSON.GetInt("pp_betOutToolTip") == 3)
                {
                    View.betOutToolTip.RunAnimation();
                    PlayerPrefsJSON.SetInt("pp_betOutToolTip", 5, true);
                }
                else
                {
                    PlayerPrefsJSON.SetInt("pp_betOutToolTip", PlayerPrefsJSON.GetInt("pp_betOutToolTip", 0) + 1, true);
                }

                if (PlayerPrefsJSON.GetInt("pp_betOutToolTip") == 2)
                {
                    View.betOuFavouritestToolTip.RunAnimation();
                    // Clicking the favourites bet-out hint shows the second bet-out hint. The
                    // counter equals 2 after the increment only on the second call, so the handler
                    // is added once per stored counter.
                    EventDelegate.Add(View.betOutFavouritesToolTipGO.transform.GetChild(0).GetComponent<UIEventTrigger>().onClick, ShowSecondBetOutTooltip);
                }
                
                break;
            case ToolTipTYPE.MEGAWIN:
                // Clears earlier highlighters first so repeated MEGAWIN calls do not stack them.
                StopMegaWin();
                foreach (var carouselScreen in CarouselModel.Screens)
                {
                    foreach (var container in carouselScreen.Containers)
                    {
                        if (container.MatchView == null)
                        {
                            // One highlighter is placed on each empty container across all
                            // carousel screens, parented to it with local position and scale
                            // reset.
                            var tmpGO = GameObject.Instantiate(View.megaWinHighLighterPrefabGO);
                            UISprite _sprite = tmpGO.GetComponentInChildren<UISprite>();

                            tmpGO.transform.parent = container.Transform;
                            tmpGO.transform.localPosition = Vector3.zero;
                            tmpGO.transform.localScale = Vector3.one;

                            _megaWinHighlighters.Add(tmpGO);

                            // After a one-second delay, loops sprite alpha towards 1 over one
                            // second and back forever. _sprite is declared inside the loop, so
                            // each closure keeps its own sprite.
                            _megaWinHighlightersTweens.Add(DOTween.To(() => _sprite.alpha, x => _sprite.alpha = x, 1, 1).SetLoops(-1, LoopType.Yoyo).SetDelay(1));
                        }
                    }
                }
                break;
            case ToolTipTYPE.SIDEMENUOPEN:
                                
                if(CarouselModel.IsLuckyBetOn && !PlayerPrefsJSON.HasKey("pp_openSideMenuToolTip"))
                {
                    View.sideMenuOpenToolTip.RunAnimation();
                    PlayerPrefsJSON.SetInt("pp_openSideMenuToolTip", 1, true);
                }

                break;
            case ToolTipTYPE.PROGRESS:
                // Finds the first container holding a match view across all screens; the inner
                // break leaves the container loop and the check below leaves the screen loop.
                MatchItemView item = null;
                foreach (var carouselScreen in CarouselModel.Screens)
                {
                    foreach (var container in carouselScreen.Containers)
                    {
                        if (container.MatchView != null)
                        {
                            item = container.MatchView;
                            break;
                        }
                    }

                    if(item != null)
                    {
                        break;
                    }
                }
                // Shows the progress hint on that match only once, and removes
                // pp_trackRealBetNotif when doing so.
                if (item != null && !PlayerPrefsJSON.HasKey("pp_progressToolTip"))
                {
                    PlayerPrefsJSON.DeleteKey("pp_trackRealBetNotif");
                    PlayerPrefsJSON.SetInt("pp_progressToolTip", 1, true);
                    View.progressToolTip.ShowToolTip(item);
                }

                break;
        }
    }

    /// <summary>
    /// Runs once; the key stops a later BETOUT call, or a click on the favourites hint, from
    /// replaying it.
    /// </summary>
    private void ShowSecondBetOutTooltip()
    {
        if (!PlayerPrefsJSON.HasKey("pp_secondBetOutToolTip"))
        {
            View.secondBetOutToolTip.RunAnimation();
            PlayerPrefsJSON.SetInt("pp_secondBetOutToolTip", 1, true);
        }
    }

    /// <summary>
    /// Kills tweens before destroying the highlighters they animate, then clears both lists so the
    /// next MEGAWIN starts empty. Popup open, carousel deactivation and MEGAWIN itself call this.
    /// </summary>
    private void StopMegaWin()
    {
        foreach (var tween in _megaWinHighlightersTweens)
        {
            tween.Kill();
        }

        _megaWinHighlightersTweens.Clear();

        foreach (var highlighter in _megaWinHighlighters)
        {
            GameObject.Destroy(highlighter);
        }

        _megaWinHighlighters.Clear();
    }

    #endregion Private Methods
}
