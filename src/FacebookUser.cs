/// <summary>
/// Holds one Facebook friend: identity, avatar, playing state and two separate selection flags.
/// </summary>
public class FacebookUser
{
    public string Id;
    public string Name;
    public string Avatar;
    public bool IsPlaying;
    public bool IsSelectedForInvite;
    public bool IsSelectedForMultiplayer;
}
