using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Cashes out the bet of the open popup.
/// </summary>
public class BetOutCommand : Command
{
    [Inject]
    public BetOutModel BetOutModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    public override void Execute()
    {
        ShowUILoaderSignal.Dispatch(string.Empty);
        Server.MakeBetOutSingle(BetOutModel.Reciept);
    }
}
