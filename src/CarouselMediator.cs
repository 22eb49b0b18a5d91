/*
 * Connects the carousel view to app signals. On register it initializes the view, tracks which
 * container the view centers on, and listens for odds updates, carousel show and hide, background
 * and active-state changes, and filter load completion. OnRemove detaches the same handlers.
 * CarouselModel.IsActive, written here, gates both the odds animation forwarding and the random
 * lucky animations.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Controllers.Request.Passing;
using Assets.Scripts.Controllers.Request.Status;
using Assets.Scripts.Controllers.Request.Update;
using Assets.Scripts.IOC.Signal;
using Assets.Scripts.Models.Api;
using Assets.Scripts.Models.Response;
using Assets.Scripts.Net;
using Assets.Scripts.Net.API.Match;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// CarouselMediator
/// </summary>
public class CarouselMediator : strange.extensions.mediation.impl.Mediator
{
    #region Injects

    [Inject]
    public CarouselView View { get; set; }
    [Inject]
    public CarouselModel CarouselModel { get; set; }
    [Inject]
    public MatchOddsUpdatedSignal MatchOddsUpdatedSignal { get; set; }
    [Inject]
    public UpdateOddsAnimationFirstTimeSignal UpdateOddsAnimationFirstTimeSignal { get; set; }
    [Inject]
    public UpdateOddsAnimationOnCarouselSignal UpdateOddsAnimationOnCarouselSignal { get; set; }
    [Inject]
    public CarouselIsActiveSignal CarouselIsActiveSignal { get; set; }
    [Inject]
    public ShowCarouselSceneSignal ShowCarouselSceneSignal { get; set; }
    [Inject]
    public SetActiveСarouselSignal SetActiveСarouselSignal { get; set; }
    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }
    [Inject]
    public ApplicationModel AppModel { get; set; }
    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }
    [Inject]
    public GetFilterCarouselDoneSignal GetFilterCarouselDoneSignal { get; set; }
    [Inject]
    public ShowToolTipSignal ShowToolTipSignal { get; set; }

    #endregion

    #region Interface implementation

    public override void OnRegister()
    {
        this.View.Init();
        View.CenterOnChild.onCenter += OnCenteredObjectChanged;

        MatchOddsUpdatedSignal.AddListener(UpdateOddsAnimation);
        CarouselIsActiveSignal.AddListener(CarouselIsShowing);
        ShowCarouselSceneSignal.AddListener(SetBackground);
        SetActiveСarouselSignal.AddListener(SetActiveСarousel);
        GetFilterCarouselDoneSignal.AddListener(OnFilterCarouselLoadDone);
    }

    public override void OnRemove()
    {
        View.CenterOnChild.onCenter -= OnCenteredObjectChanged;

        MatchOddsUpdatedSignal.RemoveListener(UpdateOddsAnimation);
        CarouselIsActiveSignal.RemoveListener(CarouselIsShowing);
        ShowCarouselSceneSignal.RemoveListener(SetBackground);
        SetActiveСarouselSignal.RemoveListener(SetActiveСarousel);
        GetFilterCarouselDoneSignal.RemoveListener(OnFilterCarouselLoadDone);
    }

    #endregion

    private void OnFilterCarouselLoadDone(MatchTypeEnum matchType)
    {
        // The tooltip appears only for the Predict filter and only while the pp_trackRealBetNotif
        // key exists. Other match types, or a missing key, do nothing.
        if(matchType == MatchTypeEnum.Predict && PlayerPrefsJSON.HasKey("pp_trackRealBetNotif"))
        {
            ShowToolTipSignal.Dispatch(ToolTipTYPE.PROGRESS);
        }
    }

    private void OnCenteredObjectChanged(GameObject centeredObject)
    {
        // Centering on the container that is already active is ignored, so the model is not
        // changed again and no duplicate screen view is logged.
        if (centeredObject == CarouselModel.ActiveDragDropContainer)
        {
            return;
        }

        CarouselModel.ChangeDragDropContainer(centeredObject);
        // ActiveScreenNumber is read after ChangeDragDropContainer has run.
        AppModel.GoogleAnalytics.LogScreen("Carousel " + CarouselModel.ActiveScreenNumber);
    }

    /// <summary>
    /// Change state of carousel
    /// </summary>
    /// <param name="status">Current status</param>
    private void CarouselIsShowing(bool status)
    {
        // The flag is set before either branch, so the odds handler and the lucky animation loop
        // see the new state at once.
        CarouselModel.IsActive = status;

        if (status)
        {
            View._tapjoyItem.Show();
            // UpdateAnimations waits for the end of the current frame before dispatching.
            StartCoroutine(UpdateAnimations());
        }
        else
        {
            // Hiding stops the lucky animation but leaves the random animation loop running; that
            // loop checks IsActive before each dispatch.
            CarouselModel.AnimationView.StopLuckyAnimation();
        }
    }

    private IEnumerator UpdateAnimations()
    {
        yield return new WaitForEndOfFrame();
        // On each show, the first-time odds animation is sent first and the green button status
        // second.
        UpdateOddsAnimationFirstTimeSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();
    }

    /// <summary>
    /// View odds animation
    /// </summary>
    /// <param name="matchId">Match ID</param>
    /// <param name="oddModel">Model of odds</param>
    private void UpdateOddsAnimation(int matchId, OddModel oddModel)
    {
        // Odds changes that arrive while the carousel is hidden are dropped here, not queued.
        if (CarouselModel.IsActive)
        {
            UpdateOddsAnimationOnCarouselSignal.Dispatch(matchId, oddModel);
            UpdateGreenButtonStatusSignal.Dispatch();
        }
    }

    /// <summary>
    /// Sets background for match type
    /// </summary>
    /// <param name="matchType">Match Type</param>
    private void SetBackground(MatchTypeEnum matchType)
    {
        View.SetBackground(matchType);
    }

    private void SetActiveСarousel(bool state)
    {
        View.SetActiveСarousel(state, CarouselModel.CarouselType);
    }
}
