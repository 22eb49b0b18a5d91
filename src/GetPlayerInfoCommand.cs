/*
 * Applies the player-info payload from the server to the shared PlayerInfoModel and tells the rest
 * of the app that player data is ready. Execute parses the untyped payload by round-tripping it
 * through JSON. It stores the player id if none is stored yet, then copies fields into the shared
 * model. It then updates the top menu, dispatches the done signal and stamps each bet's match with
 * the current UTC time. Crash reporting is initialised last, using the player id just stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.CrashLog;
using seldania.main.app;
using Application = UnityEngine.Application;

public class GetPlayerInfoCommand : Command
{
    [Inject]
    public object PlayerInfoJson { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public PeriodicLeaderboardBonusController PeriodicLeaderboardBonusController { get; set; }

    [Inject]
    public TopMenuUpdatePlayerStatsSignal TopMenuUpdatePlayerStatsSignal { get; set; }

    [Inject]
    public GetPlayerInfoDoneSignal GetPlayerInfoDoneSignal { get; set; }

    [Inject]
    public SetupLocalNotificationSignal SetupLocalNotificationSignal { get; set; }

    /// <summary>
    /// The model is filled before UpdateTopMenu and the done signal, so listeners read the new
    /// values.
    /// </summary>
    public override void Execute()
    {
        var data = JsonMapper.ToJson(PlayerInfoJson);
        var jsonModel = JsonMapper.ToObject<PlayerInfoModel>(data);

        // Player id handling goes through static methods on the PlayerIdModel type, not through
        // the injected instance.
        SetPlayerId(jsonModel.PlayerId);

        SetPlayerInfoModel(jsonModel);
        UpdateTopMenu();
        GetPlayerInfoDoneSignal.Dispatch();
        UpdateGeneratedTime();
        CrashReporting.Init("YOUR_CRASH_REPORTING_PROJECT_ID", Application.version, this.PlayerInfoModel.PlayerId);
    }

    /// <summary>
    /// Writes the id only when no id is stored yet, so an existing stored id is never overwritten
    /// by the payload.
    /// </summary>
    private void SetPlayerId(string playerId)
    {
        // global:: makes the name resolve to the PlayerIdModel type, since inside this class it
        // would otherwise bind to the injected property of the same name.
        if (string.IsNullOrEmpty(global::PlayerIdModel.GetPlayerId()))
        {
            global::PlayerIdModel.SetPlayerId(playerId);
        }
    }

    /// <summary>
    /// Copies payload fields into the injected model so that other holders of the shared instance
    /// see them. A null EventMessages or Bets becomes an empty list, which lets UpdateGeneratedTime
    /// loop over Bets safely.
    /// </summary>
    private void SetPlayerInfoModel(PlayerInfoModel playerInfo)
    {
        PlayerInfoModel.PlayerId = playerInfo.PlayerId;
        PlayerInfoModel.BankRoll = playerInfo.BankRoll;
        PlayerInfoModel.Level = playerInfo.Level;        
        PlayerInfoModel.Experience = playerInfo.Experience;
        PlayerInfoModel.ExperienceProgressPercent = playerInfo.ExperienceProgressPercent;
        PlayerInfoModel.GoldenBalls = playerInfo.GoldenBalls;
        PlayerInfoModel.RegistrationType = playerInfo.RegistrationType;
        PlayerInfoModel.PlayerLabel = playerInfo.PlayerLabel;
        PlayerInfoModel.CurrentLevelDetails = playerInfo.CurrentLevelDetails;
        PlayerInfoModel.Performance = playerInfo.Performance;
        PlayerInfoModel.LeaderBoard = playerInfo.LeaderBoard;
        PlayerInfoModel.NextDailyBonus = playerInfo.NextDailyBonus;
        PlayerInfoModel.LastDailyBonus = playerInfo.LastDailyBonus;
        PlayerInfoModel.NextQuickBonus = playerInfo.NextQuickBonus;
        PlayerInfoModel.LastQuickBonus = playerInfo.LastQuickBonus;
        PlayerInfoModel.FavoriteTeams = playerInfo.FavoriteTeams;
        PlayerInfoModel.Country = playerInfo.Country;

        PlayerInfoModel.RealWorldFTUECompleted = playerInfo.RealWorldFTUECompleted;
        PlayerInfoModel.VirtualFTUECompleted = playerInfo.VirtualFTUECompleted;
        PlayerInfoModel.FTUEStatus = playerInfo.FTUEStatus;
        PlayerInfoModel.EventMessages = playerInfo.EventMessages ?? new List<InBoxMessageModel>();


        // When the periodic leaderboard is null or empty, the model keeps its previous value and
        // the bonus controller is not started.
        if (playerInfo.PeriodicLeaderBoard != null && playerInfo.PeriodicLeaderBoard.Count > 0)
        {
            // Entries are sorted by ascending Position before being handed to the controller.
            PlayerInfoModel.PeriodicLeaderBoard = playerInfo.PeriodicLeaderBoard.OrderBy(l => l.Position).ToList();
            PeriodicLeaderboardBonusController.UpdateLeaderboard(PlayerInfoModel.PeriodicLeaderBoard, playerInfo.PeriodicLeaderBoardExpiration);
            PeriodicLeaderboardBonusController.StartSendingRequest();
        }

        PlayerInfoModel.FriendsLeaderBoard = playerInfo.FriendsLeaderBoard;
        PlayerInfoModel.CountryLeaderBoard = playerInfo.CountryLeaderBoard;
        PlayerInfoModel.Bets = playerInfo.Bets ?? new List<BetModel>();
        // Dispatched only after Bets has been assigned.
        SetupLocalNotificationSignal.Dispatch();
    }

    private void UpdateTopMenu()
    {
        TopMenuUpdatePlayerStatsSignal.Dispatch(false, 0, 0);        
    }

    private void UpdateGeneratedTime()
    {
        // Sets GeneratedTime to the current UTC time on every bet's match; the loop is a no-op
        // when there are no bets.
        foreach (BetModel betModel in PlayerInfoModel.Bets)
        {
            betModel.MatchObj.GeneratedTime = DateTime.UtcNow;
        }
    }
}
