using strange.extensions.command.impl;

/// <summary>
/// Empties the match list and hides its "no matches" message.
/// </summary>
public class FilterClearMatchesCommand : Command
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    public override void Execute()
    {
        FilterModel.MatchContainer.Clear();
        FilterModel.NoMatchesMessage.Show(false);
    }
}
