/*
 * Runs looping, tutorial-style tooltip animations on NGUI panels, using DOTween tweens and
 * coroutines started through RoutineRunner.Instance. Init wraps each assigned panel GameObject in
 * a helper that finds its child transforms by fixed names and hides the panel; a click on the
 * tooltip's background calls that helper's stop method. Most helpers loop until stopped: a
 * coroutine resets positions and alphas, starts tweens, waits, and repeats until a stop call halts
 * the coroutine. ToolTipMovableItem slides an item between two marker transforms, and
 * ToolTipBlinkItem fades the alpha of a widget or a panel; several helpers are built from these
 * two. Init must run before any helper field is used.
 */
using System;
using System.Collections;

using UnityEngine;

using strange.extensions.mediation.impl;
using seldania.main.games.helpers;
using seldania.main.app;

using DG.Tweening;
using Tweener = DG.Tweening.Tweener;
using Sequence = DG.Tweening.Sequence;


/// <summary>
/// A strange View holding the panel GameObjects and, once Init has run, the helper objects built
/// from them.
/// </summary>
public class ToolTipView : View
{
    /// <summary>
    /// Init reads the transform of each tooltip panel object it wraps, so any of those left
    /// unassigned makes Init throw.
    /// </summary>
    public GameObject carouselToolTipGO;
    public GameObject streamToolTipGO;
    public GameObject betOutToolTipGO;
    public GameObject beforeMegaToolTipGO;
    public GameObject megaWinHighLighterPrefabGO;
    public GameObject betInToolTipGO;
    public GameObject betOutFavouritesToolTipGO;


    public GameObject sideMenuOpenToolTipGO;
    public GameObject sideMenuStatsToolTipGO;
    public GameObject secondBetOutToolTipGO;

    public GameObject sideMenuLeaderboardsToolTipGO;
    public GameObject sideMenuFavouritesToolTipGO;
    public GameObject progressToolTipGO;
    /// <summary>
    /// Built by Init and null until it runs; each one owns the panel it was built from.
    /// </summary>
    internal ToolTip secondBetOutToolTip;
    internal ToolTip carouselToolTip;
    internal ToolTip streamToolTip;
    internal ToolTip betOutToolTip;
    internal ToolTip beforeMegaToolTip;
    internal BetInChooseSideToolTip betInChooseSideToolTip;
    internal BetOutFavourites betOuFavouritestToolTip;
    internal ToolTip sideMenuOpenToolTip;
    internal SideMenuStatsToolTip sideMenuStatsToolTip;
    internal ToolTip sideMenuLeaderboardsToolTip;
    internal ToolTip sideMenuFavouritesToolTip;
    internal ProgressToolTip progressToolTip;
    internal void Init()
    {
        secondBetOutToolTip = new ToolTip(secondBetOutToolTipGO.transform);
        carouselToolTip = new ToolTip(carouselToolTipGO.transform);
        streamToolTip = new ToolTip(streamToolTipGO.transform);
        betOutToolTip = new ToolTip(betOutToolTipGO.transform);
        beforeMegaToolTip = new ToolTip(beforeMegaToolTipGO.transform);
        betInChooseSideToolTip = new BetInChooseSideToolTip(betInToolTipGO.transform);
        betOuFavouritestToolTip = new BetOutFavourites(betOutFavouritesToolTipGO.transform);

        sideMenuOpenToolTip = new ToolTip(sideMenuOpenToolTipGO.transform);
        sideMenuStatsToolTip = new SideMenuStatsToolTip(sideMenuStatsToolTipGO.transform);
        sideMenuLeaderboardsToolTip = new ToolTip(sideMenuLeaderboardsToolTipGO.transform);
        sideMenuFavouritesToolTip = new ToolTip(sideMenuFavouritesToolTipGO.transform);
        // carouselToolTip.RunAnimation is bound as the close callback, so clicking the progress
        // tooltip's background stops it and then starts the carousel tooltip. This binding needs
        // carouselToolTip to exist already, which is why this line comes last.
        progressToolTip = new ProgressToolTip(progressToolTipGO.transform, carouselToolTip.RunAnimation);
    }
    /// <summary>
    /// Places a tooltip beside a match item and fades it in. It then re-skins that item's loading
    /// ring to run a green fill and then a red fill, and restores the ring's original look at the
    /// end, while the arrow bobs back and forth.
    /// </summary>
    internal class ProgressToolTip
    {
        Transform panel;
        UIPanel mainPanel;
        Transform arrow;
        UISprite arrowSprite;

        /// <summary>
        /// These point at the children of the match item passed to the latest ShowToolTip call and
        /// are replaced on each call.
        /// </summary>
        UISprite loadingSprite;
        UILabel percentLabel;

        /// <summary>
        /// Kept so that Stop can kill them. They stay null until ShowToolTip and its fade-in
        /// callback have assigned them.
        /// </summary>
        Tween alphaTween;
        Tween moveTween;
        Tween greenTween;
        Tween redTween;

        /// <summary>
        /// Looks up the Arrow and Background children once. A click on Background stops the tooltip
        /// and then runs onClose. The panel starts hidden.
        /// </summary>
        public ProgressToolTip(Transform panel, Action onClose) 
        {
            this.panel = panel;
            this.mainPanel = this.panel.GetComponent<UIPanel>();
            this.arrow = this.panel.FindChild("Arrow");
            this.arrowSprite = this.arrow.GetComponent<UISprite>();
            var backgorund = this.panel.FindChild("Background").GetComponent<UIEventTrigger>();
            EventDelegate.Set(backgorund.onClick, delegate()
            {
                Stop();
                onClose.Invoke();
            });
            this.panel.gameObject.SetActive(false);
        }

        public void ShowToolTip(MatchItemView matchItem)
        {
            // Stop runs before the sprite fields are repointed, so any earlier run is ended on the
            // previous match item and not on the new one.
            this.Stop();
            this.loadingSprite = matchItem.transform.FindChild("LoadingSprite").GetComponent<UISprite>();
            this.percentLabel = matchItem.transform.FindChild("LabelPercent").GetComponent<UILabel>();
            // Alpha is zeroed before activation so the panel does not show at full opacity before
            // the fade-in tween starts.
            this.mainPanel.alpha = 0f;
            this.panel.gameObject.SetActive(true);
            // Reparenting keeps the panel with the match item. Setting the parent keeps world
            // scale, so local scale is reset to one.
            this.panel.parent = matchItem.transform;
            this.panel.localScale = Vector3.one;

            // The arrow's current local position is the start of its later yoyo, and this adjusted
            // copy is the other end.
            var arrTargetPos = this.arrow.localPosition;
            // Mathf.Sign gives 1 for zero or positive x and -1 for negative x. With the parent at
            // x=200 the direction is 1: the panel goes to (-125, 35), the arrow target moves +25
            // and the sprite is not flipped. With x=-200 the panel goes to (125, 35), the target
            // moves -25 and the arrow is flipped vertically.
            var direction = Mathf.Sign(matchItem.transform.parent.localPosition.x);
            this.panel.localPosition = new Vector3(direction * -1 * 125, 35);
            arrTargetPos.x = arrTargetPos.x + direction * 25;
            this.arrowSprite.flip = direction == 1 ? UIBasicSprite.Flip.Nothing : UIBasicSprite.Flip.Vertically;

            // Fades the panel from 0 to 1 over 1 s after a 0.5 s delay. The ring and arrow
            // animations start only in its OnComplete, 1.5 s after the call.
            alphaTween = DOTween.To(delegate {return this.mainPanel.alpha;}, 
                delegate(float x){this.mainPanel.alpha = x;}, 1, 1f).SetDelay(0.5f).OnComplete ( delegate
            {
                // Saved here, in the closure, so that the final red OnComplete can put the sprite
                // and label back as they were.
                var prevLoadingColor = this.loadingSprite.color;
                var prevLabelColor = this.percentLabel.color;

                var prevFillAmount = this.loadingSprite.fillAmount;
                var prevSpriteName = this.loadingSprite.spriteName;
                var prevInvert = this.loadingSprite.invert;

                // Green phase: inverted fill grows from 0 to 0.5 over 2 s, and the label shows the
                // truncated percent. For example, x=0.377 gives "37%", and the phase ends at
                // "50%".
                this.loadingSprite.spriteName = "EllipseGreen_100";
                this.loadingSprite.color = Color.green;
                this.loadingSprite.fillAmount = 0;
                this.percentLabel.color = Color.green;
                this.loadingSprite.invert = true;
                greenTween = DOTween.To(delegate {return this.loadingSprite.fillAmount;}, delegate(float x) {
                        this.percentLabel.text = (int)(x * 100) + "%";
                        this.loadingSprite.fillAmount = x;
                    }, 0.5f, 2).OnComplete(delegate()
                        {
                            // Red phase: the same 0 to 0.5 fill over 2 s, with invert off and red
                            // colours.
                            this.loadingSprite.spriteName = "EllipseRed_100";
                            this.loadingSprite.color = Color.red;
                            this.loadingSprite.fillAmount = 0;
                            this.percentLabel.color = Color.red;
                            this.loadingSprite.invert = false;
                            redTween = DOTween.To(delegate {return this.loadingSprite.fillAmount;}, delegate(float x) {
                                this.percentLabel.text = (int)(x * 100) + "%";
                                this.loadingSprite.fillAmount = x;
                            }, 0.5f, 2).OnComplete(delegate()
                            {
                                // Restores the values saved before the green phase. The label text
                                // keeps its last value.
                                this.loadingSprite.color = prevLoadingColor;
                                this.loadingSprite.fillAmount = prevFillAmount;
                                this.percentLabel.color = prevLabelColor;
                                this.loadingSprite.spriteName = prevSpriteName;
                                this.loadingSprite.invert = prevInvert;
                            });
                        }
                );
                // Starts together with the green phase. The arrow moves 0.5 s each way, with no
                // end (-1 loops), until Stop kills it.
                moveTween = this.arrow.DOLocalMove(arrTargetPos, 0.5f).SetLoops(-1, LoopType.Yoyo);
            }
            );
        }
        /// <summary>
        /// Kill(true) on the green tween starts the red one, and Kill(true) on the red tween runs
        /// its OnComplete. That puts back the loading sprite's saved colour, fill, sprite name and
        /// invert flag. The other tweens are killed without completing.
        /// </summary>
        public void Stop()
        {
            // The panel hides at once. A non-null alphaTween means ShowToolTip has run at least
            // once.
            this.panel.gameObject.SetActive(false);
            if (this.alphaTween != null)
            {
                this.alphaTween.Kill(false);
                this.moveTween.Kill(false);
                this.greenTween.Kill(true);
                this.redTween.Kill(true);
            }
        }
    }
    /// <summary>
    /// After a 3.5 s delay, shows a ChooseSide label and three green highlights. It slides the
    /// label in, blinks the highlights, and repeats the cycle until StopAnim.
    /// </summary>
    internal class BetInChooseSideToolTip
    {
        /// <summary>
        /// One loop cycle lasts 0.7 + 5 × (0.5 + 0.5) + 0.3 = 6.0 s.
        /// </summary>
        const float chooseSideDuration = 0.7f;
        const float highlightSideDuration = 0.5f;
        const float popupInfoOpenAnimaionDuration = 3.5f;
        const int countOfBlinking = 5;
        Transform _chooseSidelbl;
        UISprite _homeSprite;
        UISprite _awaySprite;
        UISprite _xSprite;
        /// <summary>
        /// Non-null while the coroutine runs. It stops a second coroutine from starting.
        /// </summary>
        IEnumerator _chooseSideAnim;
        Vector3 _startPosition;

        public BetInChooseSideToolTip(Transform betInPanel)
        {
            // These child paths are fixed; a missing child makes the constructor throw.
            _chooseSidelbl = betInPanel.FindChild ("TypeBet").FindChild ("ChooseSide");
            var sideObject = betInPanel.FindChild ("Command");
            _homeSprite = sideObject.FindChild ("Home").FindChild ("GreenHighlight").GetComponent<UISprite>();
            _awaySprite = sideObject.FindChild ("Away").FindChild ("GreenHighlight").GetComponent<UISprite>();
            _xSprite = sideObject.FindChild ("X").FindChild ("GreenHighlight").GetComponent<UISprite>();

            // Saved so that each cycle restarts the label from its authored position.
            _startPosition = _chooseSidelbl.localPosition;

            // Everything stays hidden until the coroutine reaches its first cycle.
            ActiveElementsForChooseSide (false);
            
        }

        public void StartAnimation()
        {
            ChooseSideAnimation ();
        }

        void ActiveElementsForChooseSide (bool activate)
        {
            _chooseSidelbl.gameObject.SetActive (activate);
            _homeSprite.gameObject.SetActive (activate);
            _awaySprite.gameObject.SetActive (activate);
            _xSprite.gameObject.SetActive (activate);
        }

        void ChooseSideAnimation ()
        {
            // A repeated StartAnimation while running is ignored. StopAnim clears the field so a
            // later call can start again.
            if (_chooseSideAnim != null)
            {
                return;
            }
            _chooseSideAnim = ChooseSideCoroutine ();
            RoutineRunner.Instance.StartCoroutine (_chooseSideAnim);
        }

        IEnumerator ChooseSideCoroutine ()
        {
            // The 3.5 s delay applies once, not on each cycle.
            yield return new WaitForSeconds (popupInfoOpenAnimaionDuration);
            ActiveElementsForChooseSide (true);

            while (true)
            {
                // Each cycle resets the label position and hides all three highlights before
                // tweening.
                _chooseSidelbl.localPosition = _startPosition;
                _homeSprite.alpha = 0;
                _awaySprite.alpha = 0;
                _xSprite.alpha = 0;

                // Slides the label to x=0 with y and z unchanged. InOutBack overshoots slightly
                // before settling.
                var tween = _chooseSidelbl.DOLocalMove (
                    new Vector3(0, _startPosition.y, _startPosition.z), chooseSideDuration
                );
                tween.SetEase(DG.Tweening.Ease.InOutBack);

                yield return new WaitForSeconds(chooseSideDuration);

                // Each blink takes 1 s: a 0.5 s Flash-eased fade to 1, then a 0.5 s fade back to
                // 0.
                for (int i = 0;i<countOfBlinking;i++)
                {
                    var animationType = DG.Tweening.Ease.Flash;
                    TweenForBlinkSides (
                        1, animationType, highlightSideDuration
                    );

                    yield return new WaitForSeconds(highlightSideDuration);

                    TweenForBlinkSides (
                        0, animationType, highlightSideDuration
                    );


                    yield return new WaitForSeconds(highlightSideDuration);
                }

                // A last linear fade to 0 over 0.3 s before the loop resets.
                TweenForBlinkSides (
                    0, Ease.Linear, 0.3f
                );

                yield return new WaitForSeconds(0.3f);
            }
        }

        /// <summary>
        /// Starts one alpha tween per highlight. The tweens are not stored, so each runs to its end
        /// on its own.
        /// </summary>
        void TweenForBlinkSides(float to, Ease animationType, float duration)
        {
            DOTween.To (
                delegate { return _homeSprite.alpha;}, 
                delegate(float x) {_homeSprite.alpha = x;}, to, duration
            ).SetEase(animationType);

            DOTween.To (
                delegate { return _awaySprite.alpha;}, 
                delegate(float x) {_awaySprite.alpha = x;}, to, duration
            ).SetEase(animationType);

            DOTween.To (
                delegate { return _xSprite.alpha;}, 
                delegate(float x) {_xSprite.alpha = x;}, to, duration
            ).SetEase(animationType);
        }

        /// <summary>
        /// Stops the coroutine if one runs and clears it so StartAnimation works again. It always
        /// hides the elements, even when nothing was running.
        /// </summary>
        public void StopAnim()
        {
            if (_chooseSideAnim != null)
            {
                RoutineRunner.Instance.StopCoroutine (_chooseSideAnim);
                _chooseSideAnim = null;
            }
            ActiveElementsForChooseSide (false);
        }
    }
    /// <summary>
    /// A standard ToolTip whose loop also runs a blinking favourite star on a second coroutine.
    /// </summary>
    internal class BetOutFavourites : ToolTip
    {
        public BetOutFavourites(Transform panel) : base (panel)
        {
            // The FavoriteStar child must hold a UISprite. That sprite is a UIWidget, so the
            // widget constructor is used.
            blinkStar = new ToolTipBlinkItem(
                panel.FindChild("FavoriteStar").GetComponent<UISprite>()
                );
        }

        ToolTipBlinkItem blinkStar;
        const float starAnimationTime = 0.3f;
        IEnumerator _starAnimRunnerIE;

        /// <summary>
        /// The base call activates the panel and starts the main loop; the star coroutine runs
        /// alongside it.
        /// </summary>
        public override void RunAnimation()
        {
            base.RunAnimation ();
            _starAnimRunnerIE = AdditionalAnimations ();
            RoutineRunner.Instance.StartCoroutine (_starAnimRunnerIE);
        }

        public override void StopAnim()
        {
            // The base call stops the main loop and hides the panel; the star coroutine is stopped
            // only if it was started.
            base.StopAnim ();
            if (_starAnimRunnerIE != null)
            {
                RoutineRunner.Instance.StopCoroutine (_starAnimRunnerIE);
            }
        }

        /// <summary>
        /// Hides the star, waits 2 s, then starts a blink every 0.6 s. A Blink(0.15, 0.1) takes 0.1
        /// + 0.15 up and 0.1 + 0.15 down, or 0.5 s, so the star rests about 0.1 s before the next
        /// blink.
        /// </summary>
        IEnumerator AdditionalAnimations()
        {
            blinkStar.SetStartState ();
            yield return new WaitForSeconds (2);
            while(true)
            {
                blinkStar.Blink (
                    0.15f, 0.1f, Ease.Linear
                    );
                yield return new WaitForSeconds (starAnimationTime * 2);
            }
        }
    }
    /// <summary>
    /// Slides a background from a start marker to an end marker and fades the tooltip panel in. It
    /// then blinks three stats areas five times and repeats. A click on the background calls
    /// StopAnimation.
    /// </summary>
    internal class SideMenuStatsToolTip
    {
        const int amountOfBlinks = 5;
        const float blinkDuration = 0.3f;

        public SideMenuStatsToolTip(Transform panel)
        {
            // The moving background and its markers sit under the SideMenuStatsToolTip child. The
            // blinking areas are looked up directly under the given panel.
            movableItem = new ToolTipView.ToolTipMovableItem (panel.FindChild("SideMenuStatsToolTip").FindChild("Background"),
                                                              panel.FindChild("SideMenuStatsToolTip").FindChild("StartPosition"), 
                                                              panel.FindChild("SideMenuStatsToolTip").FindChild("EndPosition"),
                                                              panel.FindChild("SideMenuStatsToolTip").FindChild("Background").GetComponent<UIEventTrigger>(),
                                                              StopAnimation);

            blinkBiggestWin = new ToolTipView.ToolTipBlinkItem (
                panel.FindChild("BiggestWinBackground").GetComponent<UIWidget>()
                );
            blinkWinRatio = new ToolTipView.ToolTipBlinkItem(
                panel.FindChild("WinRatioBackground").GetComponent<UIWidget>()
                );
            blinkStats = new ToolTipView.ToolTipBlinkItem(
                panel.FindChild("DataWins").GetComponent<UIPanel>()
                );

            blinkPanel = new ToolTipView.ToolTipBlinkItem (
                panel.FindChild ("SideMenuStatsToolTip").GetComponent<UIPanel>()
                );

            // Starts in the reset state: the panel alpha is 0, the background is at its start
            // marker and the stats areas are fully visible.
            InitState ();
        }

        ToolTipMovableItem movableItem;

        ToolTipBlinkItem blinkBiggestWin;
        ToolTipBlinkItem blinkWinRatio;
        ToolTipBlinkItem blinkStats;
        ToolTipBlinkItem blinkPanel;
        IEnumerator _animRunnerIE;

        /// <summary>
        /// Keeps the enumerator so that StopAnimation can halt this coroutine. Unlike ToolTip,
        /// nothing is activated here; visibility depends only on the panel alpha.
        /// </summary>
        public void RunAnimation()
        {
            _animRunnerIE = Animations ();
            RoutineRunner.Instance.StartCoroutine (_animRunnerIE);
        }
        
        /// <summary>
        /// After a 0.3 s wait that happens once, each cycle takes one frame, then 0.6 s, then 5 ×
        /// 0.9 s, then 0.3 s: about 5.4 s.
        /// </summary>
        IEnumerator Animations()
        {
            yield return new WaitForSeconds (blinkDuration);

            while(true)
            {
                InitState ();

                // Waits one frame so the reset position and alphas apply before the new tweens
                // start.
                yield return null;

                // The panel fades in from 0.1 s to 0.3 s while the background slides for 0.5 s.
                // The 0.6 s wait covers both.
                blinkPanel.Appear (0.2f, 0.1f);
                movableItem.MoveBackground (0.5f, Ease.Linear);

                yield return new WaitForSeconds(0.6f);

            
                for (int i = 0; i < amountOfBlinks; i++) {
                
                    // BlinkFromVisible(0.3, 0.3) fades out in 0.3 s, waits 0.3 s and fades back in
                    // over 0.3 s. That is 0.9 s, which matches the blinkDuration × 3 wait.
                    blinkBiggestWin.BlinkFromVisible (blinkDuration, blinkDuration, Ease.Linear);

                    blinkWinRatio.BlinkFromVisible (blinkDuration, blinkDuration, Ease.Linear);

                    blinkStats.BlinkFromVisible (blinkDuration, blinkDuration, Ease.Linear);
                    yield return new WaitForSeconds (blinkDuration * 3);
                }

                yield return new WaitForSeconds (blinkDuration);
            }
        }

        /// <summary>
        /// Resets only if a run was ever started. InitState sets the panel alpha to 0, and that is
        /// how this tooltip hides, since its GameObject is not deactivated.
        /// </summary>
        public void StopAnimation()
        {
            if (_animRunnerIE != null)
            {
                RoutineRunner.Instance.StopCoroutine (_animRunnerIE);
                InitState();
            }
        }

        void InitState()
        {
            blinkPanel.SetStartState ();
            movableItem.SetInitPosition ();
            blinkBiggestWin.SetVisible ();
            blinkWinRatio.SetVisible ();
            blinkStats.SetVisible ();
        }
    }
    /// <summary>
    /// A general tooltip: it activates its panel, fades it in, slides the background and moves a
    /// fading arrow between two markers. It repeats every 2.5 s until StopAnim; a background click
    /// calls StopAnim.
    /// </summary>
    internal class ToolTip
    {        
        /// <summary>
        /// A cycle lasts AnimationTime + AnimationDelay, which is 2.5 s.
        /// </summary>
        const float AnimationTime = 0.5f;
        const float AnimationDelay = 2;

        Transform arrStartPosition;
        Transform arrEndPosition;
        Transform arrow;
        UISprite arrowSprite;

        UIPanel panel;

        ToolTipMovableItem bacgGround;

        IEnumerator _animRunnerIE;

        public ToolTip(Transform carouselPanel)
        {
            // The panel must have Background, StartPosition, EndPosition, ArrStartPosition,
            // ArrEndPosition and Arrow children, or the constructor throws.
            bacgGround = new ToolTipMovableItem (carouselPanel.FindChild("Background"),
                                                 carouselPanel.FindChild("StartPosition"), 
                                                 carouselPanel.FindChild("EndPosition"),
                                                 carouselPanel.FindChild("Background").GetComponent<UIEventTrigger>(),
                                                 StopAnim);

            arrStartPosition = carouselPanel.FindChild("ArrStartPosition");
            arrEndPosition = carouselPanel.FindChild("ArrEndPosition");
            arrow = carouselPanel.FindChild("Arrow");
            arrowSprite = arrow.GetComponent<UISprite> ();

            panel = carouselPanel.GetComponent<UIPanel> ();

            // Hidden until RunAnimation activates it.
            panel.gameObject.SetActive (false);
        }

        public virtual void RunAnimation()
        {           
            // Every ToolTip, including subclasses, writes this same key with the value 1 when it
            // starts.
            PlayerPrefsJSON.SetInt ("pp_carouselToolTip", 1, true);
            panel.gameObject.SetActive (true);

            // Keeps the enumerator so that StopAnim can halt this coroutine.
            _animRunnerIE = AnimRunner();
            RoutineRunner.Instance.StartCoroutine (_animRunnerIE);         
        }

        /// <summary>
        /// These overloads ignore their arguments and stop the tooltip, so a call that passes any
        /// of these argument lists can stop it.
        /// </summary>
        public void StopAnim(MenuSettingsState smth)
        {
            StopAnim();
        }

        public void StopAnim(FilterSportItemView smth)
        {
            StopAnim();
        }

        public void StopAnim(MatchModel smth, MatchItemView smth_, PopUpInfoBetState smth__, BetModel smth___)
        {
            StopAnim();
        }

        public void StopAnim(string smth, bool smth_)
        {
            StopAnim();
        }

        /// <summary>
        /// Stops the coroutine if one was started and always hides the panel. Tweens already
        /// started are left to finish.
        /// </summary>
        public virtual void StopAnim()
        {
            if (_animRunnerIE != null) {
                RoutineRunner.Instance.StopCoroutine (_animRunnerIE);                
            }
            panel.gameObject.SetActive (false);
        }

        /// <summary>
        /// Timeline of one cycle, counted after the one-frame yield. The panel fades in from 0.15 s
        /// to 0.65 s. The arrow fades in from 0.65 s to 0.8 s and out from 1.3 s to 1.45 s. The
        /// background slides from 0 to 0.5 s, and the arrow moves from 0.5 s to 1.5 s. The next
        /// cycle starts at 2.5 s.
        /// </summary>
        IEnumerator AnimRunner()
        {
            // One WaitForSeconds is built and reused on every cycle.
            var wait = new WaitForSeconds (AnimationTime + AnimationDelay);
            while (true) {
                bacgGround.SetInitPosition ();
                // World positions are used, so the marker transforms can sit anywhere in the
                // hierarchy.
                arrow.position = arrStartPosition.position;

                panel.alpha = 0;
                arrowSprite.alpha = 0;

                // Waits one frame so the reset alphas and positions apply before the tweens begin.
                yield return null;

                DOTween.To (delegate { return panel.alpha;}, delegate(float x) {panel.alpha = x;}, 1, AnimationTime).SetDelay (AnimationTime * 0.3f);

                // The fade-out is started from the fade-in's OnComplete, so it begins 0.5 s after
                // the arrow is fully visible.
                DOTween.To (delegate { return arrowSprite.alpha;}, 
                    delegate(float x) {arrowSprite.alpha = x;}, 1, AnimationTime * 0.3f).SetDelay (0.65f).OnComplete (
                    delegate {
                        DOTween.To (delegate { return arrowSprite.alpha;}, 
                            delegate(float x) {arrowSprite.alpha = x;}, 0, AnimationTime * 0.3f).SetDelay (AnimationTime);
                    }
                );

                bacgGround.MoveBackground (AnimationTime, Ease.Linear);

                arrow.DOMove (arrEndPosition.position, 1).SetDelay (AnimationTime).SetEase (Ease.Linear);
                yield return wait;
            }
        }
    }
   
    /// <summary>
    /// Moves an item between the world positions of two marker transforms. It can also bind a click
    /// on a trigger.
    /// </summary>
    protected class ToolTipMovableItem
    {
        Transform itemTransform;
        Transform startPosition;
        Transform endPosition;

        UIEventTrigger eventTrigger;

        public ToolTipMovableItem(Transform item, Transform start, Transform end)
        {
            itemTransform = item;
            startPosition = start;
            endPosition = end;
        }
        /// <summary>
        /// EventDelegate.Set replaces the trigger's onClick handlers with action, so a later Set on
        /// the same trigger also replaces this one.
        /// </summary>
        public ToolTipMovableItem(Transform item, Transform start, Transform end,
                                  UIEventTrigger trigger, EventDelegate.Callback action)
            : this(item, start, end)
        {
            eventTrigger = trigger;
            EventDelegate.Set(eventTrigger.onClick, action);
        }

        public void SetInitPosition()
        {
            // Jumps at once to the start marker. A move tween already running is not killed.
            itemTransform.position = startPosition.position;
        }

        public void MoveBackground(float AnimationTime, Ease easeType)
        {
            // Tweens to the end marker's world position as it is when the call is made. The tween
            // is not stored.
            itemTransform.DOMove(endPosition.position, AnimationTime).SetEase (easeType);
        }
    }

    /// <summary>
    /// Fades the alpha of either a UIWidget or a UIPanel, whichever the constructor received. The
    /// other field stays null, so each method checks both.
    /// </summary>
    protected class ToolTipBlinkItem
    {
        UIWidget blinkItemWidget;
        UIPanel blinkItemPanel;

        public ToolTipBlinkItem(UIWidget item)
        {
            blinkItemWidget = item;
        }
        public ToolTipBlinkItem(UIPanel item)
        {
            blinkItemPanel = item;
        }

        /// <summary>
        /// Sets alpha to 0 at once. Tweens already running keep writing alpha afterwards.
        /// </summary>
        public void SetStartState()
        {
            if (blinkItemWidget != null) {
                blinkItemWidget.alpha = 0;
            }            
            if (blinkItemPanel != null) {
                blinkItemPanel.alpha = 0;
            }
        }

        /// <summary>
        /// Waits delay, fades to 1 over duration, then waits delay again and fades to 0. The total
        /// is 2 × (delay + duration); for example, (0.15, 0.1) gives 0.5 s.
        /// </summary>
        public void Blink(float duration, float delay, Ease easeType)
        {
            if (blinkItemWidget != null) {
                DOTween.To (delegate { return blinkItemWidget.alpha;}, 
                            delegate(float x) {
                                blinkItemWidget.alpha = x;
                            }, 1, duration).SetDelay (delay).SetEase(easeType).OnComplete (
                    delegate()
                    {
                        DOTween.To (delegate { return blinkItemWidget.alpha;}, 
                                    delegate(float x) {
                                        blinkItemWidget.alpha = x;
                                    }, 0, duration).SetDelay (delay).SetEase(easeType);
                    }
                );
            }
            if (blinkItemPanel != null) {
                DOTween.To (delegate { return blinkItemPanel.alpha;}, 
                            delegate(float x) {
                                blinkItemPanel.alpha = x;
                            }, 1, duration).SetDelay (delay).SetEase(easeType).OnComplete (
                    delegate()
                    {
                        DOTween.To (delegate { return blinkItemPanel.alpha;}, 
                                    delegate(float x) {
                                        blinkItemPanel.alpha = x;
                                    }, 0, duration).SetDelay (delay).SetEase(easeType);
                    }
                );
            }
        }
        /// <summary>
        /// Fades to 0 at once over duration, then after delay fades back to 1. The total is 2 ×
        /// duration + delay.
        /// </summary>
        public void BlinkFromVisible(float duration, float delay, Ease easeType)
        {
            if (blinkItemWidget != null) {
                DOTween.To (delegate { return blinkItemWidget.alpha;}, 
                            delegate(float x) {
                                blinkItemWidget.alpha = x;
                            }, 0, duration).SetEase(easeType).OnComplete (
                    delegate()
                    {
                        DOTween.To (delegate { return blinkItemWidget.alpha;}, 
                                    delegate(float x) {
                                        blinkItemWidget.alpha = x;
                                    }, 1, duration).SetDelay (delay).SetEase(easeType);
                    }
                );
            }
            if (blinkItemPanel != null) {
                DOTween.To (delegate { return blinkItemPanel.alpha;}, 
                            delegate(float x) {
                                blinkItemPanel.alpha = x;
                            }, 0, duration).SetEase(easeType).OnComplete (
                    delegate()
                    {
                        DOTween.To (delegate { return blinkItemPanel.alpha;}, 
                                    delegate(float x) {
                                        blinkItemPanel.alpha = x;
                                    }, 1, duration).SetDelay (delay).SetEase(easeType);
                    }
                );
            }
        }

        /// <summary>
        /// Fades to 1 after delay and does not fade back out.
        /// </summary>
        public void Appear(float duration, float delay)
        {
            if (blinkItemWidget != null) {
                DOTween.To (delegate { return blinkItemWidget.alpha;}, 
                    delegate(float x) {
                        blinkItemWidget.alpha = x;
                    }, 1, duration).SetDelay (delay);
            }
            if (blinkItemPanel != null) {
                DOTween.To (delegate { return blinkItemPanel.alpha;}, 
                    delegate(float x) {
                        blinkItemPanel.alpha = x;
                    }, 1, duration).SetDelay (delay);
            }
        }

        /// <summary>
        /// Sets alpha to 1 at once, with no tween.
        /// </summary>
        public void SetVisible()
        {
            if (blinkItemWidget != null) {
                blinkItemWidget.alpha = 1;
            }
            if (blinkItemPanel != null) {
                blinkItemPanel.alpha = 1;
            }
        }
    }
}
