/*
 * Only relays that the popup info build is complete by dispatching
 * PopUpInfoCreatingCompleteSignal.
 */
using strange.extensions.command.impl;

public class CreateCompleteCommand : Command
{
    #region Properties

    [Inject]
    public Assets.Scripts.IOC.Signal.PopUpInfoCreatingCompleteSignal PopUpInfoCreatingCompleteSignal { get; set; }

    #endregion

    public override void Execute()
    {
        PopUpInfoCreatingCompleteSignal.Dispatch();
    }    
}
