/*
 * Describes a placed bet weighed for cash-out. It keeps the stake, the odd the bet was placed at
 * and the current odd for the chosen side, and derives the cash-out value and percentage change
 * from their ratio.
 */
using System.Collections.Generic;
using UnityEngine;

public class BetOutModel {
    public int MatchId;
    public double PlacedOdd;
    public double CurrentOdd;
    
    public double Stake;

    public string Reciept;
    public List<string> RecieptsToBetOut;
    
    public OddModel OddModel;

    public SelectedOddSideEnum OddSide;
    public ScreenLocationModel ScreenLocation;

    public double ToWin
    {
        get
        {
            return Stake * PlacedOdd;
        }
    }

    public double ToBetOutValueAfterUpdate
    {
        get
        {
            // E.g. a stake of 100 placed at 3.0 with a current odd of 2.0 gives 150.
            return Stake * (PlacedOdd / CurrentOdd);
        }
    }

    public int ToPercentAfterUpdated
    {
        get
        {
            // The same ratio as a rounded percentage: 3.0 / 2.0 - 1 = 0.5 gives 50. A current odd
            // above the placed one gives a negative value.
            return Mathf.RoundToInt((float)(PlacedOdd / CurrentOdd - 1) * 100f);
        }
    }

    public void UpdateCurrentOdd(OddModel newOdd)
    {
        OddModel = newOdd;
        // A side not listed here, such as Undefined, keeps the old CurrentOdd even though OddModel
        // has already been replaced.
        switch (OddSide)
        {
            case SelectedOddSideEnum.Home:
                CurrentOdd = OddModel.HomeOdd;
                break;
            case SelectedOddSideEnum.Away:
                CurrentOdd = OddModel.AwayOdd;
                break;
            case SelectedOddSideEnum.Draw:
                CurrentOdd = OddModel.XOdd;
                break;
        }
    }
}
