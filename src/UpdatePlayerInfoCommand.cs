/*
 * Copies a fresh player snapshot from UpdatePlayerInfoModel into PlayerInfoModel, then announces
 * the change. Stats, level details and bonus times are always overwritten. The receipt,
 * leaderboard, periodic leaderboard and bets keep their old values when the snapshot lacks them.
 * New bets also add their matches to the active carousel, and the top menu stats signal and then
 * UpdatePlayerInfoDoneSignal fire last, after the model is fully updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using strange.extensions.command.impl;
using seldania.main.app;
using Assets.Scripts.IOC.Signal;

public class UpdatePlayerInfoCommand : Command
{
	[Inject]
	public UpdatePlayerInfoModel UpdatePlayerInfoModel { get; set; }

	[Inject]
	public PlayerInfoModel PlayerInfoModel { get; set; }

	[Inject]
	public PeriodicLeaderboardBonusController PeriodicLeaderboardBonusController { get; set; }

	[Inject]
	public TopMenuUpdatePlayerStatsSignal TopMenuUpdatePlayerStatsSignal { get; set; }

	[Inject]
	public CarouselModel CarouselModel { get; set; }

	[Inject]
	public AddMatchToCarouselSignal AddMatchToCarouselSignal { get; set; }

	[Inject]
	public UpdatePlayerInfoDoneSignal UpdatePlayerInfoDoneSignal { get; set; }


	public override void Execute() 
	{
		var model = UpdatePlayerInfoModel.Model;

		PlayerInfoModel.BankRoll = model.BankRoll;
		PlayerInfoModel.Level = model.Level;
		PlayerInfoModel.Experience = model.Experience;
		PlayerInfoModel.ExperienceProgressPercent = model.ExperienceProgressPercent;
		PlayerInfoModel.GoldenBalls = model.GoldenBalls;

		PlayerInfoModel.RegistrationType = model.RegistrationType;
		PlayerInfoModel.PlayerLabel = model.PlayerLabel;

		PlayerInfoModel.CurrentLevelDetails = model.CurrentLevelDetails;

		PlayerInfoModel.Performance = model.Performance;

		PlayerInfoModel.NextDailyBonus = model.NextDailyBonus;
		PlayerInfoModel.LastDailyBonus = model.LastDailyBonus;

		PlayerInfoModel.NextQuickBonus = model.NextQuickBonus;
		PlayerInfoModel.LastQuickBonus = model.LastQuickBonus;

		// A missing message list becomes an empty one, so this command never leaves
		// PlayerInfoModel.EventMessages null.
		if(model.EventMessages != null)
		{
			PlayerInfoModel.EventMessages = model.EventMessages;
		}
		else
		{
			PlayerInfoModel.EventMessages = new List<InBoxMessageModel>();
		}
		if (UpdatePlayerInfoModel.Reciept != null)
		{
			PlayerInfoModel.Reciept = UpdatePlayerInfoModel.Reciept;
		}
		if (model.LeaderBoard != null)
		{
			PlayerInfoModel.LeaderBoard = model.LeaderBoard;
		}
		// An empty periodic leaderboard is ignored like a null one; otherwise it is sorted by
		// Position ascending before the bonus controller receives it with its expiration.
		if (model.PeriodicLeaderBoard != null && model.PeriodicLeaderBoard.Count > 0)
		{
			PlayerInfoModel.PeriodicLeaderBoard = model.PeriodicLeaderBoard.OrderBy(l => l.Position).ToList();
			PeriodicLeaderboardBonusController.UpdateLeaderboard(PlayerInfoModel.PeriodicLeaderBoard, model.PeriodicLeaderBoardExpiration);
		}
		if (model.Bets != null)
		{
			Debug.LogWarning("Received Bets " + model.Bets.Count);
			PlayerInfoModel.Bets = model.Bets;
			CreateMatchItems();
		}

		// Without level details, the maximum bet sent to the top menu is 0.
		int maximumBet = model.CurrentLevelDetails != null ? model.CurrentLevelDetails.MaximumBet : 0;
		TopMenuUpdatePlayerStatsSignal.Dispatch(UpdatePlayerInfoModel.IsLevelUp, UpdatePlayerInfoModel.Bonus, maximumBet);

		UpdatePlayerInfoDoneSignal.Dispatch();
	}

	private void CreateMatchItems()
	{
		// Nothing is added while the carousel is inactive, and only bets whose match type equals
		// the carousel type are sent, by receipt.
		if(!CarouselModel.IsActive)
			return;
		foreach (var bet in PlayerInfoModel.Bets)
		{
			if(bet.MatchObj.MatchType != CarouselModel.CarouselType)
				continue;
			AddMatchToCarouselSignal.Dispatch(bet.Reciept);
		}
	}
}
