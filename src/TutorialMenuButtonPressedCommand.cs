using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Starts the tutorial chosen in the tutorial menu: the lobby locker for the main and real-world
/// tutorials, the multiplayer locker for the multiplayer ones, the virtual tutorial's start (the
/// other tutorials have no screens here).
/// </summary>
public class TutorialMenuButtonPressedCommand : Command
{
    [Inject] public FTUETypeENUM FTUEType { get; set; }
    [Inject] public LobbyTutorialLockerSignal LobbyTutorialLockerSignal { get; set; }
    [Inject] public MPTutorialLockerSignal MPTutorialLockerSignal { get; set; }
    [Inject] public ShowVirtualTutorialSignal ShowVirtualTutorialSignal { get; set; }

    public override void Execute()
    {
        switch (FTUEType)
        {
            case FTUETypeENUM.Main:
            case FTUETypeENUM.RealWorld:
                LobbyTutorialLockerSignal.Dispatch();
                break;
            case FTUETypeENUM.MPLobby:
            case FTUETypeENUM.MPJoin:
            case FTUETypeENUM.MPCreate:
                MPTutorialLockerSignal.Dispatch();
                break;
            case FTUETypeENUM.Virtual:
                ShowVirtualTutorialSignal.Dispatch();
                break;
        }
    }
}
