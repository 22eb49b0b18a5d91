using UnityEngine;
/// <summary>
/// Get all matches request.
/// </summary>
public class GetAllMatchesRequest
{
	public GetAllMatchesRequest ()
	{

	}



    /// <summary>
    /// Gets or sets the type of the request.
    /// </summary>
    /// <value>The type of the request.</value>
    public GetAllMatchesRequestType RequestType { get; set; }


    /// <summary>
    /// Gets or sets the device ID.
    /// </summary>
    /// <value>The device ID.</value>
    public string DeviceID { get; set; }
}
