/*
 * Connects the bet-in panel view to the betting, player and match models. It listens to view
 * events (slider moves, bet type picks, side picks, the bet-in tap) and to app-wide signals (odds
 * updates, stat changes, pop-up build and close), and writes the results back into BetInModel and
 * the view. Picking a bet type creates the bet model on first use and clears the side; picking a
 * side sets the transaction odd; moving the slider sets the stake. Odds updates and stat changes
 * re-price or clear that state only while the pop-up is in the bet-in state and the panel is
 * active.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

public class BetInContainerMediator : Mediator
{
    [Inject]
    public BetInContainerView View { get; set; }

    [Inject]
    public BetInModel BetInModel { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public FTUEModel FTUEModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    [Inject]
    public PopUpInfoCloseSignal CloseSignal { get; set; }

    [Inject]
    public MatchOddsUpdatedSignal MatchOddsUpdatedSignal { get; set; }

    [Inject]
    public BetInSignal BetInSignal { get; set; }

    [Inject]
    public PopUpInfoCreatingCompleteSignal PopUpInfoCreatingCompleteSignal { get; set; }

    [Inject]
    public TopMenuUpdatePlayerStatsSignal BankRollChanged { get; set; }

    [Inject]
    public ShowBetInTypeFTUESignal ShowBetInTypeFTUESignal { get; set; }

    [Inject]
    public ShowBetInSliderFTUESignal ShowBetInSliderFTUESignal { get; set; }

    [Inject]
    public ShowBetInButtonFTUESignal ShowBetInButtonFTUESignal { get; set; }

    [Inject]
    public HideBetInTypeFTUESignal HideBetInTypeFTUESignal { get; set; }

    [Inject]
    public HideBetInSideFTUESignal HideBetInSideFTUESignal { get; set; }

    [Inject]
    public HideBetInSliderFTUESignal HideBetInSliderFTUESignal { get; set; }

    [Inject]
    public OddTypeChangingSignal OddTypeChangingSignal { get; set; }

    [Inject]
    public ChangeOddSideSignal ChangeOddSideSignal { get; set; }

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

    [Inject]
    public CreateTrackRealBetNotificationSignal CreateTrackRealBetNotificationSignal { get; set; }

    public override void OnRegister()
	{
        // Init runs before the container transform and the view's signals are read below.
        View.Init();
        PopUpInfoModel.BetTypeContainer = View.BetTypesContainerTransform;
        View.SliderValueChangedSignal.AddListener(SliderValueChanged);
        View.BetInSignal.AddListener(BetIn);
        View.SelectedBetTypeSignal.AddListener(SelectOdd);
        View.SelectedOddSideSignal.AddListener(ChangeOddSide);
        View.BetInAnimationComplited.AddListener(ShowBetInTypeFTUE);
        View.HideBetInTypeFTUESignal.AddListener(HideBetInTypeFTUE);

        CloseSignal.AddListener(ClosePopUp);
        MatchOddsUpdatedSignal.AddListener(UpdateOdds);
        PopUpInfoCreatingCompleteSignal.AddListener(SelectFirstOdd);
        PopUpInfoCreatingCompleteSignal.AddListener(FillShirts);
        PopUpInfoCreatingCompleteSignal.AddListener(DisableDragScrollForTutorial);
        BankRollChanged.AddListener(UpdateBetIn);
        ShowBetInSliderFTUESignal.AddListener(ShowBetInSliderFTUE);
        OddTypeChangingSignal.AddListener(UpdateOddsWithNewType);
	}

    /// <summary>
    /// Removes each listener added in OnRegister, so a removed mediator stops reacting to the
    /// shared app-wide signals.
    /// </summary>
    public override void OnRemove()
    {
        View.SliderValueChangedSignal.RemoveListener(SliderValueChanged);
        View.BetInSignal.RemoveListener(BetIn);
        View.SelectedBetTypeSignal.RemoveListener(SelectOdd);
        View.SelectedOddSideSignal.RemoveListener(ChangeOddSide);
        View.BetInAnimationComplited.RemoveListener(ShowBetInTypeFTUE);
        View.HideBetInTypeFTUESignal.RemoveListener(HideBetInTypeFTUE);

        CloseSignal.RemoveListener(ClosePopUp);
        MatchOddsUpdatedSignal.RemoveListener(UpdateOdds);
        PopUpInfoCreatingCompleteSignal.RemoveListener(SelectFirstOdd);
        PopUpInfoCreatingCompleteSignal.RemoveListener(FillShirts);
        PopUpInfoCreatingCompleteSignal.RemoveListener(DisableDragScrollForTutorial);
        BankRollChanged.RemoveListener(UpdateBetIn);
        ShowBetInSliderFTUESignal.RemoveListener(ShowBetInSliderFTUE);
        OddTypeChangingSignal.RemoveListener(UpdateOddsWithNewType);

    }

    /// <summary>
    /// Runs when the pop-up finishes building; until the real-world tutorial flag is set the drag
    /// scroll stays off, and BetIn turns it back on.
    /// </summary>
    private void DisableDragScrollForTutorial()
    {
        if (false == PlayerInfoModel.RealWorldFTUECompletedFlag)
        {
            View.SetActiveDragScrollView(false);
        }
    }

    private void BetIn()
    {
        PopUpInfoModel.View.tapjoyItemBetIn.Show();

        // Physical matches log "RP_BetIn", every other match type logs "VP_BetIn".
        string gaEvent = PopUpInfoModel.Match.MatchType == MatchTypeEnum.Physical ? "RP_BetIn" : "VP_BetIn";
        SendGALogEventSignal.Dispatch("Daily Performance", gaEvent, AnalyticConstants.EVENT_ID);

        // The stored value is a one-shot marker: absent becomes 1 on the first virtual bet-in. A
        // later virtual bet-in with value 1 and at least one physical bet among the player's bets
        // writes 3 and dispatches the notification once. Any value other than 1 skips the check.
        if (PopUpInfoModel.Match.MatchType == MatchTypeEnum.Virtual)
        {
            string key = "pp_track_notif";
            if (PlayerPrefsJSON.HasKey(key))
            {
                int value = PlayerPrefsJSON.GetInt(key);
                //show notification on first virtual bet_In
                if (value == 1)
                {
                    foreach (var bet in PlayerInfoModel.Bets)
                    {
                        if (bet.MatchObj.MatchType == MatchTypeEnum.Physical)
                        {
                            PlayerPrefsJSON.SetInt(key, 3, true);
                            CreateTrackRealBetNotificationSignal.Dispatch();
                            break;
                        }
                    }
                }
            }
            else
            {
                PlayerPrefsJSON.SetInt(key, 1, true);
            }
        }

        BetInSignal.Dispatch();
        // Unity's Invoke calls ActivateBetIn by name after FTUEModel.timeBetweenBetInFTUE seconds,
        // so the button is re-enabled only after that delay and only if the tutorial is still
        // running then.
        Invoke("ActivateBetIn", FTUEModel.timeBetweenBetInFTUE);
        View.SetActiveDragScrollView(true);
    }

    /// <summary>
    /// Reached only through the string in BetIn's Invoke call, so renaming it breaks that delayed
    /// call without a compile error.
    /// </summary>
    void ActivateBetIn()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            View.ActiveBetInButton(true);
        }
    }

    /// <summary>
    /// Refreshes the shown odds after the odds type changes; with no bet type picked yet there is
    /// nothing to show.
    /// </summary>
    private void UpdateOddsWithNewType()
    {
        if (BetInModel.SelectedOdd != null)
            View.SetOdds(BetInModel.SelectedOdd.HomeOdd, BetInModel.SelectedOdd.AwayOdd, BetInModel.SelectedOdd.XOdd);
    }

    void SetActiveDragScrollView()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            View.SetActiveDragScrollView(false);
        }
    }

    private void ShowBetInSliderFTUE()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            View.SetActiveSlider(true);
        }
    }

    private void ShowBetInTypeFTUE()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            ShowBetInTypeFTUESignal.Dispatch();
        }
    }

    private void HideBetInTypeFTUE()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            HideBetInTypeFTUESignal.Dispatch();
        }
    }

    private void HideBetInSideFTUE()
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            HideBetInSideFTUESignal.Dispatch();
        }
    }

    /// <summary>
    /// The signal's arguments are ignored; the ceiling is read from PlayerInfoModel instead, and
    /// nothing happens while the panel is hidden or the pop-up is in another bet state.
    /// </summary>
    private void UpdateBetIn(bool isLevelUp, int levelBonus, int maxBet)
    {
        if (PopUpInfoModel.BetState == PopUpInfoBetState.BetIn && View.GameObject.activeInHierarchy) 
        {
            // When the player stats change, the ceiling becomes the smaller of the new level
            // limit and the bankroll, for example 500 and 320 give 320. Only a changed ceiling
            // clears the side, because a stake set under the old ceiling may no longer fit.
            var ceiling = (int)UnityEngine.Mathf.Min(PlayerInfoModel.CurrentLevelDetails.MaximumBet, PlayerInfoModel.BankRoll);
            if (BetInModel.MaxBet != ceiling)
            {
                // An unchanged ceiling leaves the stake, side and slider as they are.
                BetInModel.MaxBet = ceiling;
                View.SetDefaultState();
                //need to remove betInSide
                BetInModel.BetModel.OddSide = SelectedOddSideEnum.Undefined;
                View.SetActiveSlider(false);
           
            }
        }
    }

    /// <summary>
    /// The side tutorial step is hidden on any tap, even one that the early return below then
    /// ignores.
    /// </summary>
    private void ChangeOddSide(SelectedOddSideEnum oddSide)
    {
        if (FTUEModel.GetIsShowFTUE())
        {
            HideBetInSideFTUE();
        }

        // A locked bet or a tap on the side already chosen changes nothing, so ChangeOddSideSignal
        // is not dispatched twice for the same side.
        if (!BetInModel.IsActiveBet || BetInModel.BetModel.OddSide == oddSide)
            return;
        BetInModel.BetModel.OddSide= oddSide;
        // The transaction odd follows the side, e.g. Draw takes XOdd; Undefined is not handled and
        // leaves the previous odd.
        switch (oddSide)
        {
            case SelectedOddSideEnum.Home:
                BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.HomeOdd;
                break;
            case SelectedOddSideEnum.Draw:
                BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.XOdd;
                break;
            case SelectedOddSideEnum.Away:
                BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.AwayOdd;
                break;
        }

        View.ChangeOddSideSprite(oddSide);
        View.ChangeToWin(BetInModel.ToWin);
        View.SetActiveSlider(true);
        ChangeOddSideSignal.Dispatch();
    }

    /// <summary>
    /// Ignores picks while the panel is inactive in the hierarchy.
    /// </summary>
    internal void SelectOdd(string oddName)
    {
        if (View.GameObject.activeInHierarchy)
        {
            ChangeBetType(oddName);
        }
    }

    /// <summary>
    /// Despite its name it only resets the view position, and only when the panel is active.
    /// </summary>
    internal void SelectFirstOdd()
    {
        if (View.GameObject.activeInHierarchy)
        {
            View.ResetPosition();
        }
    }
    /// <summary>
    /// Without a bet model, meaning no bet type picked yet, slider moves are ignored.
    /// </summary>
    void SliderValueChanged(float bet)
    {
        if (BetInModel.BetModel == null)
            return;

        var currentBet = BetInModel.BetValue;
        // The old stake is read before SetBet so the sound matches the direction; an equal value
        // plays the increase sound.
        if (currentBet > bet)
        {
            SoundManagerView.PlayDecreaseBet();
        }
        else
        {
            SoundManagerView.PlayIncreaseBet();
        }

        BetInModel.SetBet(bet);
        View.ChangeStake(BetInModel.BetModel.BetAmount);
        View.ChangeToWin(BetInModel.ToWin);
        View.ActiveBetInButton(BetInModel.CanMakeBetIn);

        if (FTUEModel.GetIsShowFTUE())
        {
            // The first non-zero stake during the tutorial swaps the slider step for the button
            // step; the latch keeps that from repeating on later moves.
            if (bet != 0 && !ShowBetInButtonFTUE)
            {
                ShowBetInButtonFTUE = true;
                HideBetInSliderFTUESignal.Dispatch();
                ShowBetInButtonFTUESignal.Dispatch();
                View.SetActiveDragScrollView(true);
            }
        }
    }

    /// <summary>
    /// One-shot latch for the bet-in button tutorial step, cleared by ClosePopUp so each pop-up can
    /// show it once.
    /// </summary>
    private bool ShowBetInButtonFTUE;

    private void ChangeBetType(string betType)
    {
        // Re-picking the bet type already selected keeps the current side and stake.
        if (BetInModel.SelectedOdd != null && BetInModel.SelectedOdd.OddName.Equals(betType))
            return;

        View.SetDefaultState();
        View.SetActiveSlider(false);

        // The bet model is created on the first pick only; later picks reuse it with its existing
        // MaxBet and stake.
        if (BetInModel.BetModel == null)
        {
            // The cap is the smaller of the level limit and the bankroll, or the bankroll when no
            // level details exist; Max(0, ...) turns a negative value such as -50 into 0.
            var max = PlayerInfoModel.CurrentLevelDetails != null ? (int)UnityEngine.Mathf.Min(PlayerInfoModel.CurrentLevelDetails.MaximumBet, PlayerInfoModel.BankRoll) : (int)PlayerInfoModel.BankRoll;
            BetInModel.InitModel( UnityEngine.Mathf.Max(0, max), PopUpInfoModel.Match.BetStop);
        }
        BetInModel.SelectedOdd = FindOdd(betType);
        BetInModel.BetModel.OddSide = SelectedOddSideEnum.Undefined;
        View.SetOdds(BetInModel.SelectedOdd.HomeOdd, BetInModel.SelectedOdd.AwayOdd, BetInModel.SelectedOdd.XOdd);
        View.SetActiveDraw(BetInModel.SelectedOdd.Format != OddsFormatEnum.ft2w);
        BetInModel.BetModel.OddSide = SelectedOddSideEnum.Undefined;
        View.SetBetLock(!BetInModel.IsActiveBet);

        // Bettor counts are shown only when stats exist and belong to the match in this pop-up;
        // otherwise all three counts are zero.
        if (ExtendedMatchModel.BetStats != null && ExtendedMatchModel.BetStats.Count > 0 && PopUpInfoModel.Match.MatchId == ExtendedMatchModel.MatchId)
        {
            var statModel = FindBetStatModel(ExtendedMatchModel.BetStats);
            if (statModel != null)
                View.SetBetters(statModel.HomeBetters, statModel.DrawBetters, statModel.AwayBetters);
            else
                View.SetBetters(0,0,0);
        }
        else
        {
            View.SetBetters(0,0,0);
        }
    }

    /// <summary>
    /// Returns the first stat whose OddType and OddSubType both match the selected odd, or null
    /// when none does.
    /// </summary>
    private BetStatModel FindBetStatModel(System.Collections.Generic.List<BetStatModel> stats)
    {
        foreach (var s in stats)
        {
            if (s.OddType == BetInModel.SelectedOdd.OddType && s.OddSubType == BetInModel.SelectedOdd.OddSubType)
            {
                return s;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches by OddName against the match's live odds; returns null when no name matches.
    /// </summary>
    OddModel FindOdd(string betName)
    {
        return PopUpInfoModel.Match.LiveOdds.FirstOrDefault(o => o.OddName.Equals(betName));
    }

    void UpdateOdds(int matchId, OddModel oddModel)
    {
        // Updates for another match, a hidden panel or a non-bet-in state are dropped.
        if (PopUpInfoModel.BetState == PopUpInfoBetState.BetIn && View.GameObject.activeInHierarchy && PopUpInfoModel.Match.MatchId == matchId)
        {
            // First throws when no bet type in the view has the update's OddType and OddSubType.
            View.BetTypes.First(b => b.OddModel.OddType == oddModel.OddType && b.OddModel.OddSubType == oddModel.OddSubType).SetOddModel(oddModel);
            // Only an update for the selected bet type touches the bet model; others just refresh
            // their bet type entry.
            if (BetInModel.SelectedOdd != null && BetInModel.SelectedOdd.OddName.Equals(oddModel.OddName))
            {
                //считаем,что если имя не меняется, внутреннее айди повторяет, то все данные обновились корректно
                BetInModel.SelectedOdd = oddModel;
                View.SetOdds(BetInModel.SelectedOdd.HomeOdd, BetInModel.SelectedOdd.AwayOdd, BetInModel.SelectedOdd.XOdd);

                // Re-prices the chosen side with the new odds, so a bet placed after an update
                // uses the current value; Undefined keeps the old transaction odd.
                switch (BetInModel.BetModel.OddSide)
                {
                    case SelectedOddSideEnum.Home:
                        BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.HomeOdd;
                        break;
                    case SelectedOddSideEnum.Draw:
                        BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.XOdd;
                        break;
                    case SelectedOddSideEnum.Away:
                        BetInModel.BetModel.TransactionOdd = BetInModel.SelectedOdd.AwayOdd;
                        break;
                }

                //is not active odd selected, deselect and deactivate
                if (!oddModel.Active)
                {
                    View.SetDefaultState();
                    View.SetActiveSlider(false);
                    BetInModel.BetModel.OddSide = SelectedOddSideEnum.Undefined;
                }
                View.SetBetLock(!BetInModel.IsActiveBet);
                View.ChangeToWin(BetInModel.ToWin);
            }
        }
    }

    /// <summary>
    /// Resets the tutorial latch and the view so the next pop-up starts with an empty container and
    /// no side chosen.
    /// </summary>
    void ClosePopUp()
    {
        ShowBetInButtonFTUE = false;
        View.SetActiveSlider(false);
        View.ActiveBetInButton(false);
        View.SetDefaultState();
        View.ClearBetInContainer();
    }

    void FillShirts()
    {

        // Runs on pop-up build, taking the home shirt from the home team and the away shirt from
        // the away team, plus the sport name.
        View.FillShirts(PopUpInfoModel.Match.HomeTeam.HomeTeamShirt, PopUpInfoModel.Match.AwayTeam.AwayTeamShirt, PopUpInfoModel.Match.MatchSport.SportName);
    }
}
