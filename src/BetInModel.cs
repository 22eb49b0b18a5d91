/*
 * Holds the bet being composed: the chosen odd, the BetModel it fills, a raw bet value and the
 * maximum stake. InitModel resets all of this, SetBet turns the raw value into a stake rounded
 * down to tens, and the ToWin properties derive payouts from stake and odds.
 */
using UnityEngine;
using System;

public class BetInModel
{
    const int ROUND_TO = 10;

    public bool BetStoped;
    public BetModel BetModel;
    public OddModel SelectedOdd;
    public double OriginalOdds;
    public double DifferenceOdds;
    public int MaxBet;

    float _betValue;

    public float BetValue
    {
        get
        {
            return _betValue;
        }
    }

    public bool IsActiveBet
    {
        get
        {
            // False when betting is stopped, when no odd is chosen, or when the chosen odd is
            // inactive.
            return !BetStoped && SelectedOdd != null && SelectedOdd.Active;
        }
    }

    public bool CanMakeBetIn
    {
        get
        {
            return IsActiveBet && BetModel.BetAmount != 0 && BetModel.OddSide != SelectedOddSideEnum.Undefined;
        }    
    }

    public float ToWin
    {
        get
        {
            return (float)(BetModel.BetAmount * BetModel.TransactionOdd);
        }
    }

    public float ToWinAfterUpdate
    {
        get
        {
            // Relies on OriginalOdds, so SaveOriginalOdds must run before the odds change. With
            // OriginalOdds 3 and TransactionOdd 2, a stake of 100 gives 150.
            return (float)(BetModel.BetAmount * (OriginalOdds / BetModel.TransactionOdd));
        }
    }

    public float ToWinAfterRestore
    {
        get
        {
            return (float)(BetModel.BetAmount * BetModel.TransactionOdd);
        }
    }

    public void SetBet(float bet)
    {
        _betValue = bet;

        // Scales the raw value by MaxBet and rounds down to a multiple of 10, e.g. 0.37 with
        // MaxBet 500 gives 185, stored as 180. Math.Abs drops the sign, while _betValue keeps it.
        BetModel.BetAmount = (int)Math.Truncate(Math.Abs(bet) * MaxBet / ROUND_TO) * ROUND_TO;
    }

    public void SaveOriginalOdds()
    {
        OriginalOdds = BetModel.TransactionOdd;
    }

    /// <summary>
    /// Resets everything for a fresh bet; isLocked decides whether betting starts already stopped.
    /// </summary>
    public void InitModel(int maxBet, bool isLocked)
    {
        SelectedOdd = null;
        // A new BetModel replaces the old one, so code still holding the previous instance sees no
        // later updates.
        BetModel = new BetModel();
        BetModel.OddSide = SelectedOddSideEnum.Undefined;
        _betValue = 0;
        MaxBet = maxBet;
        BetStoped = isLocked;
    }
}
