/*
 * Request payload naming a player and a device, plus the tutorial type it refers to.
 */
using UnityEngine;
using System.Net.Sockets;


public class SetFTUECompletedRequest
{
    public SetFTUECompletedRequest()
    {
    }

    public string PlayerId { get; set; }
    public string DeviceId { get; set; }
	public FTUETypeENUM FTUEType{ get; set; }
}
