/// <summary>
/// Bundles updated player info with a level-up flag, a bonus amount and a Reciept.
/// </summary>
public class UpdatePlayerInfoModel
{
    public PlayerInfoModel Model { get; set; }
    public bool IsLevelUp { get; set; }
    public int Bonus { get; set; }
    public string Reciept { get; set; }
}
