/*
 * Its Execute body is empty, so running it does nothing with the injected player info request.
 */
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using Strategies.ClientCommunication;
using strange.extensions.command.impl;

public class GetPhoneDetailsCommand : Command
{
    [Inject]
    public GetPlayerInfoRequest PlayerRequest { get; set; }
    
    public override void Execute()
    {
    }
}
