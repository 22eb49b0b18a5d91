/*
 * Adds no members, carrying only ClientRequestModel's device and player ids.
 */
using UnityEngine;
using System.Net.Sockets;


public class GetPeriodicLeaderBoardStatusRequest : ClientRequestModel
{
    public GetPeriodicLeaderBoardStatusRequest()
    {
    }
}
