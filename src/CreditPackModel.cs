/*
 * Purchasable credit packs, and a game configuration record that groups packs, a sale item,
 * levels, bonus lengths and the coin and ball amounts for each multiplayer tier. GameInfoModel's
 * only logic maps a stake back to its tier by matching it against the tier coin amounts.
 */
using System.Collections.Generic;

public class CreditPackModel
{
    public string PackName { get; set; }
    public int PackSerial { get; set; }
    public decimal RMCost { get; set; }
    public int CreditAmount { get; set; }

    public bool IsBestValue { get; set; }
    public bool IsMostPopular { get; set; }
    public bool IsSale { get; set; }

    public string GoogleId { get; set; }
    public string AppleId { get; set; }
    public string FacebookId { get; set; }

    public CreditPackType PackType { get; set; }
}

public class GameInfoModel
{
    public List<CreditPackModel> CreditPacks { get; set; }
    public List<CreditPackModel> GBCreditPacks { get; set; }
    public CreditPackModel SaleItem { get; set; }
    public decimal OriginalRMCost { get; set; }
    public List<LevelModel> GameLevels { get; set; }
    public int FTUEBonus { get; set; }

    public int BronzeMultiplayerCoins { get; set; }
    public int BronzeMultiplayerBalls { get; set; }
    public int SilverMultiplayerCoins { get; set; }
    public int SilverMultiplayerBalls { get; set; }
    public int GoldMultiplayerCoins { get; set; }
    public int GoldMultiplayerBalls { get; set; }
    public int PlatinumMultiplayerCoins { get; set; }
    public int PlatinumMultiplayerBalls { get; set; }
    public int DiamondMultiplayerCoins { get; set; }
    public int DiamondMultiplayerBalls { get; set; }

    /// <summary>
    /// Checks tiers from Bronze to Diamond and returns the first whose coin amount equals the stake
    /// exactly. If two tiers share an amount, the earlier tier wins, and any other stake yields
    /// None. Example: with Silver coins at 500, a stake of 500 returns Silver, while 499 returns
    /// None.
    /// </summary>
    public RoomStakeTypeEnum GetStakeType(int stake)
    {
        if (stake == BronzeMultiplayerCoins) return RoomStakeTypeEnum.Bronze;
        if (stake == SilverMultiplayerCoins) return RoomStakeTypeEnum.Silver;
        if (stake == GoldMultiplayerCoins) return RoomStakeTypeEnum.Gold;
        if (stake == PlatinumMultiplayerCoins) return RoomStakeTypeEnum.Platinum;
        if (stake == DiamondMultiplayerCoins) return RoomStakeTypeEnum.Diamond;
        return RoomStakeTypeEnum.None;
    }

    public int QuickBonusLengthSeconds { get; set; }
    public int DailyBonusLengthMinutes { get; set; }

}
