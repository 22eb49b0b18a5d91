/*
 * Drives the carousel's random lucky animations. A StartLuckyAnimationSignal ends any running
 * lucky animation and starts a loop. Every 20 seconds the loop picks a random container and
 * animation type from CarouselModel and dispatches RunLuckyAnimationSignal. It dispatches only
 * while the carousel is active and the chosen container has no MatchView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using Assets.Scripts.Models.Api;
using Assets.Scripts.Utils;
using Assets.Scripts.Utils.CameraHandler;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// AnimationControllerMediator
/// </summary>
public class AnimationControllerMediator : strange.extensions.mediation.impl.Mediator
{
    #region Injects

    [Inject]
    public AnimationControllerView View { get; set; }
    [Inject]
    public CarouselModel CarouselModel { get; set; }
    [Inject]
    public RunLuckyAnimationSignal RunLuckyAnimationSignal { get; set; }
    [Inject]
    public StartLuckyAnimationSignal StartLuckyAnimationSignal { get; set; }
    
    #endregion

    #region Interface implementation

    public override void OnRegister()
    {
        StartLuckyAnimationSignal.AddListener(StartAnimations);
    }

    public override void OnRemove()
    {
        StartLuckyAnimationSignal.RemoveListener(StartAnimations);
    }

    #endregion
    
    /// <summary>
    /// Starts animations
    /// </summary>
    private void StartAnimations()
    {
        CarouselModel.AnimationView.EndLuckyAnimation();
        // The loop never exits on its own. It runs until the coroutine is stopped or this
        // component's GameObject is deactivated or destroyed.
        StartCoroutine(RandomAnimations());
    }

    /// <summary>
    /// Runs random animations
    /// </summary>
    IEnumerator RandomAnimations()
    {
        while (true)
        {
            yield return new WaitForSeconds(20f);
            var number = UnityEngine.Random.Range(0, CarouselModel.ContainersList.Count);

            var container = CarouselModel.ContainersList[number];
            
            // The int overload excludes the upper bound, so this gives 1 to 99. Values 2–24 pick
            // Multiply2X, 26–49 pick Multiply4X and 51–99 pick LuckyBet. Values 1, 25 and 50 keep
            // NotActive, which is still dispatched when the check below passes.
            var rand = UnityEngine.Random.Range(1, 100);
            var randTypeAnimation = AnimationType.NotActive;

            if (rand > 1 && rand < 25)
            {
                randTypeAnimation = AnimationType.Multiply2X;
            }
            else if (rand > 25 && rand < 50)
            {
                randTypeAnimation = AnimationType.Multiply4X;
            }
            else if (rand > 50 && rand < 100)
            {
                randTypeAnimation = AnimationType.LuckyBet;
            }

            // CarouselMediator writes IsActive when the carousel is shown or hidden, so nothing is
            // dispatched while it is hidden.
            if (CarouselModel.IsActive && container.MatchView == null)
            {
                RunLuckyAnimationSignal.Dispatch(container, randTypeAnimation);
            }
        }
    }
}
