/*
 * Records tutorial completion for the real-world and virtual modes. Both getters as shown return
 * false. The setters report completion to the server and to analytics, then mirror the state into
 * PlayerInfoModel.
 */
using UnityEngine;
using Assets.Scripts.IOC.Signal;

public class FTUEModel
{
    public float timeBetweenBetInFTUE = 2f;

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

	[Inject]
	public PlayerInfoModel PlayerInfoModel { get; set; }

	[Inject]
	public ServerAzure Server { get; set; }

    public FTUEEnum СurrentFTUE { get; set; }
    public MatchItemView MatchView { get; set; }

    public bool GetIsShowFTUE()
    {
        return false;
    }

    public void SetIsShowFtue(bool state)
    {
        // The argument is inverted. Passing false reports the real-world tutorial as completed and
        // stores true; passing true stores false and makes no server or analytics call.
        state = !state;
        if (state)
        {
			Server.SetFTUECompleted(FTUETypeENUM.RealWorld);
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "RealTutorialCompleted", AnalyticConstants.EVENT_ID);
        }

		this.PlayerInfoModel.RealWorldFTUECompleted = state;
    }
    public bool VirtualTutorialShown()
    {
        return false;
    }

    public void SetVirtualTutorialShown(bool state)
    {
        // Not inverted, unlike SetIsShowFtue: true reports completion.
        if (state)
        {
            Server.SetFTUECompleted(FTUETypeENUM.Virtual);
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "VirtualTutorialCompleted", AnalyticConstants.EVENT_ID);
        }

        this.PlayerInfoModel.VirtualFTUECompleted = state;
    }
}
