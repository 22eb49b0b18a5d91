/*
 * Stores the requested mute state in ApplicationModel and applies it right away through the static
 * SoundManagerView.MuteSound.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class SoundMuteCommand : Command 
{
	[Inject]
	public bool IsSoundMute { get; set; }
	
	[Inject]
	public ApplicationModel ApplicationModel { get; set; }
	
	
	public override void Execute () 
	{
		ApplicationModel.IsSoundMuted = IsSoundMute;
		
		SoundManagerView.MuteSound(IsSoundMute);
	}
}
