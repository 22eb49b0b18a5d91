/// <summary>
/// Request payload with one receipt string, which the constructor sets from its argument.
/// </summary>
public class GetBetInfoRequest
{
	public GetBetInfoRequest (string reciept)
	{
		Reciept = reciept;
	}

	public string Reciept{ get; set;}
}
