/*
 * A plain request payload naming a player, a currency provider and an amount.
 */
using UnityEngine;

public class AwardCurrencyRequest
{
    public AwardCurrencyRequest()
    {

    }

    public string PlayerId { get; set; }
    public CurrencyProvider Provider{ get; set; }
    public int Amount { get; set; }

}
