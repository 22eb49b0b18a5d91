using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player profile as sent by the server, plus client-only view state such as Avatar, the selected
/// leaderboard and the favourites filter.
/// </summary>
public class PlayerInfoModel
{
    /// <summary>
    /// Selects which leaderboard list the UI is showing.
    /// </summary>
    public enum CurrentLeaderBoard
    {
        General,
        Country,
        Friends
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PlayerInfoModel"/> class.
    /// </summary>
    public PlayerInfoModel ()
    {
    }

    /// <summary>
    /// Gets or sets the profile picture URL.
    /// </summary>
    /// <value>The profile picture URL.</value>
    public string ProfilePictureUrl { get; set; }
    /// <summary>
    /// Gets or sets the player label.
    /// </summary>
    /// <value>The player label.</value>
    public string PlayerLabel { get; set; }
    /// <summary>
    /// Gets or sets the player identifier.
    /// </summary>
    /// <value>The player identifier.</value>
    public string PlayerId { get; set; }
    /// <summary>
    /// Gets or sets the facebook identifier.
    /// </summary>
    /// <value>The facebook identifier.</value>
    public string FacebookId { get; set; }

    /// <summary>
    /// Gets or sets the bank roll.
    /// </summary>
    /// <value>The bank roll.</value>
    public long BankRoll { get; set; }

    /// <summary>
    /// Gets or sets the golden balls.
    /// </summary>
    /// <value>The golden balls.</value>
    public long GoldenBalls { get; set; }

    /// <summary>
    /// Gets or sets the level.
    /// </summary>
    /// <value>The level.</value>
    public int Level { get; set; }

    /// <summary>
    /// Gets or sets the details of the current level.
    /// </summary>
    /// <value>The details of the current level.</value>
    public LevelModel CurrentLevelDetails { get; set; }

    /// <summary>
    /// Gets or sets the experience. total experience points
    /// </summary>
    /// <value>The experience.</value>
    public long Experience { get; set; }

    /// <summary>
    /// Gets or sets the experience progress percent.
    /// </summary>
    /// <value>The experience progress percent.</value>
    public int ExperienceProgressPercent { get; set; }

    /// <summary>
    /// Gets or sets the type of the registration.
    /// </summary>
    /// <value>The type of the registration.</value>
    public RegistrationTypeEnum RegistrationType { get; set; }

    /// <summary>
    /// Gets or sets the next daily bonus.
    /// </summary>
    /// <value>The next daily bonus.</value>
    public string NextDailyBonus { get; set; }

    /// <summary>
    /// Gets or sets the last daily bonus.
    /// </summary>
    /// <value>The last daily bonus.</value>
    public string LastDailyBonus { get; set; }

    /// <summary>
    /// Gets or sets the next quick bonus.
    /// </summary>
    /// <value>The next quick bonus.</value>
    public string NextQuickBonus { get; set; }

    /// <summary>
    /// Gets or sets the last quick bonus.
    /// </summary>
    /// <value>The last quick bonus.</value>
    public string LastQuickBonus { get; set; }

    /// <summary>
    /// Gets or sets the bets.
    /// </summary>
    /// <value>The bets.</value>
    public List<BetModel> Bets { get; set; }

    /// <summary>
    /// Gets or sets the performance.
    /// </summary>
    /// <value>The performance.</value>
    public PlayerPerformanceModel Performance { get; set; }

    /// <summary>
    /// Gets or sets the leader board.
    /// </summary>
    /// <value>The leader board.</value>
    public List<LeaderBoardItemModel> LeaderBoard { get; set; }

    /// <summary>
    /// Leaderboards for the player's country and for their friends, each shown by
    /// CurrentLeaderBoardType.
    /// </summary>
    public List<LeaderBoardItemModel> CountryLeaderBoard { get; set; }

    public List<LeaderBoardItemModel> FriendsLeaderBoard { get; set; }

    /// <summary>
    /// When the periodic leaderboard ends, kept as the raw string the server sends.
    /// </summary>
    public string PeriodicLeaderBoardExpiration { get; set; }

    public List<LeaderBoardItemModel> PeriodicLeaderBoard { get; set; }

    /// <summary>
    /// Gets or sets the favourite teams.
    /// </summary>
    /// <value>The favourite teams.</value>
    public List<TeamModel> FavoriteTeams { get; set; }

    /// <summary>
    /// Gets or sets the country.
    /// </summary>
    /// <value>The country.</value>
    public string Country { get; set; }

    /// <summary>
    /// Plain values alongside FTUEStatus. The *Flag properties below read and write FTUEStatus, not
    /// these.
    /// </summary>
    public bool VirtualFTUECompleted { get; set; }

    public bool RealWorldFTUECompleted { get; set; }

    /// <summary>
    /// The Event Messages, This Can Be Welcome Messages, Profile Picture Messages..ETC
    /// </summary>
    /// <value>The event messages.</value>
    public List<InBoxMessageModel> EventMessages { get; set; }

    public FTUEFlags FTUEStatus { get; set; }

    /// <summary>
    /// Receipt string from the player's last transaction, spelled as it is on the wire.
    /// </summary>
    public string Reciept { get; set; }

    /// <summary>
    /// Texture loaded on the client; the server does not send it.
    /// </summary>
    public Texture2D Avatar { get; set; }

    public CurrentLeaderBoard CurrentLeaderBoardType { get; set; }

    public bool IsFavoritesFilterSelect { get; set; }

    /// <summary>
    /// Matches on TeamId alone. FavoriteTeams must be non-null, and an empty list gives false.
    /// </summary>
    public bool IsTeamFavorite(TeamModel teamModel)
    {        
        foreach (var item in FavoriteTeams)
        {
            if (item.TeamId == teamModel.TeamId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Reading with no FTUEStatus returns false. Writing creates FTUEStatus when it is missing, so
    /// the first set never fails. The other *Flag properties below work the same way.
    /// </summary>
    public bool VirtualFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.VirtualFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.VirtualFTUECompleted = value;
        }
    }

    public bool RealWorldFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.RealWorldFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.RealWorldFTUECompleted = value;
        }
    }

    /// <summary>
    /// Same pattern: false when FTUEStatus is null, and a set creates it.
    /// </summary>
    public bool MainFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.MainFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.MainFTUECompleted = value;
        }
    }
    public bool BetInFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.BetInFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.BetInFTUECompleted = value;
        }
    }

    public bool SideMenuFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.SideMenuFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.SideMenuFTUECompleted = value;
        }
    }

    /// <summary>
    /// The MP flags track the multiplayer lobby, join and create tutorials.
    /// </summary>
    public bool MPLobbyFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.MPLobbyFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.MPLobbyFTUECompleted = value;
        }
    }
    public bool MPJoinFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.MPJoinFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.MPJoinFTUECompleted = value;
        }
    }
    public bool MPCreateFTUECompletedFlag
    {
        get { 
            return FTUEStatus == null ? false : FTUEStatus.MPCreateFTUECompleted;
        }
        set{ 
            if (FTUEStatus == null)
                FTUEStatus = new FTUEFlags ();
            FTUEStatus.MPCreateFTUECompleted = value;
        }
    }


}
