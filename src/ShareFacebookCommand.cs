using Facebook.Unity;
using strange.extensions.command.impl;

/// <summary>
/// Shares the text on the player's Facebook wall.
/// </summary>
public class ShareFacebookCommand : Command
{
    [Inject]
    public string ShareText { get; set; }

    public override void Execute()
    {
        FB.ShareLink(contentDescription: ShareText);
    }
}
