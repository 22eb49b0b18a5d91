using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Adds the team to the player's favourites or removes it, then tells the listeners.
/// </summary>
public class FavoriteMatchesUpdateCommand : Command
{
    [Inject]
    public TeamModel Team { get; set; }

    [Inject]
    public FavoriteActionEnum FavoriteAction { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public FavoriteMatchesUpdateAfterSignal FavoriteMatchesUpdateAfterSignal { get; set; }

    public override void Execute()
    {
        PlayerInfoModel.FavoriteTeams.RemoveAll(t => t.TeamId == Team.TeamId);
        if (FavoriteAction == FavoriteActionEnum.Add)
        {
            PlayerInfoModel.FavoriteTeams.Add(Team);
        }
        FavoriteMatchesUpdateAfterSignal.Dispatch(Team, FavoriteAction);
    }
}
