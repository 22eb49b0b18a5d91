/// <summary>
/// Get game info request.
/// </summary>
public class GetGameInfoRequest : ClientRequestModel
{
	/// <summary>
	/// Needs only the device and player ids inherited from ClientRequestModel.
	/// </summary>
	public GetGameInfoRequest ()
	{
	}
}
