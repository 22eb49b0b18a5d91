/// <summary>
/// Holds one completion flag per tutorial area. PlayerInfoModel's Flag properties create an
/// instance on first write and read false while it is null.
/// </summary>
public class FTUEFlags
{
    public FTUEFlags()
    {
    }


	public bool VirtualFTUECompleted{ get; set; }

	public bool RealWorldFTUECompleted{ get; set; }

    public bool MainFTUECompleted{ get; set; }
    public bool BetInFTUECompleted{ get; set; }
    public bool SideMenuFTUECompleted{ get; set; }
    public bool MPLobbyFTUECompleted{ get; set; }
    public bool MPJoinFTUECompleted { get; set; }
    public bool MPCreateFTUECompleted { get; set; }

}
