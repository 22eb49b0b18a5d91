/*
 * Sport display names used as dictionary keys and name checks, plus the rule for which sports show
 * a stream button.
 */
using UnityEngine;

public static class SportTypes
{
    public const string baseball = "Baseball";
    public const string iceHockey = "Ice Hockey";
    public const string basketball = "Basketball";
    public const string soccer = "Soccer";
    /// <summary>
    /// The American football constant's value is "Football".
    /// </summary>
    public const string americanFootball = "Football";
    public const string tennis = "Tennis";
    public const string cricket = "Cricket";

    public static bool CanShowStreamButton(string sportName)
    {
        // Exact, case-sensitive match. Baseball, cricket and any other name return false, and a
        // null name throws.
        return sportName.Equals(SportTypes.soccer) || sportName.Equals(SportTypes.iceHockey)
            || sportName.Equals(SportTypes.basketball) || sportName.Equals(SportTypes.americanFootball)
                || sportName.Equals(SportTypes.tennis);
    }
}
