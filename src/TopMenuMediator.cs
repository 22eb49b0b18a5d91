/*
 * Keeps the top menu bar in step with PlayerInfoModel. A stats signal brings level-up details and
 * starts a full refresh from the model, and a placeholder signal clears the avatar. View.Init runs
 * before the listeners are added, so the view's references exist when the first signal arrives.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

public class TopMenuMediator : Mediator
{
    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public TopMenuView View { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public TopMenuUpdatePlayerStatsSignal TopMenuUpdatePlayerStatsSignal { get; set; }

    [Inject]
    public TopMenuShowPlaceholderAvatarSignal TopMenuShowPlaceholderAvatarSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();

        TopMenuUpdatePlayerStatsSignal.AddListener(UpdateStatus);
        TopMenuShowPlaceholderAvatarSignal.AddListener(ShowPlaceHolder);
    }

    /// <summary>
    /// Only the three signal arguments come from the dispatcher. Avatar, experience percent, golden
    /// balls, bankroll and level are read from PlayerInfoModel at call time.
    /// </summary>
    private void UpdateStatus(bool isLevelUp, int levelBonus, int MaxBet)
    {
        View.InitStatus(PlayerInfoModel.Avatar, isLevelUp, levelBonus, MaxBet,
                        PlayerInfoModel.ExperienceProgressPercent, PlayerInfoModel.GoldenBalls, PlayerInfoModel.BankRoll, PlayerInfoModel.Level);
    }

    public override void OnRemove()
    {
        TopMenuUpdatePlayerStatsSignal.RemoveListener(UpdateStatus);
        TopMenuShowPlaceholderAvatarSignal.RemoveListener(ShowPlaceHolder);
    }

    private void ShowPlaceHolder()
    {
        // The model avatar must be cleared because ShowFacebookAvatar ignores null. With it
        // cleared, the next UpdateStatus keeps the placeholder instead of bringing back the old
        // texture.
        PlayerInfoModel.Avatar = null;

        View.ShowPlaceholderAvatar();
    }
}
