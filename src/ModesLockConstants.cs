/// <summary>
/// Two compile-time integer level thresholds, copied into each caller when it is compiled.
/// </summary>
public class ModesLockConstants
{
    public const int LevelForUnlockVP = 2;
    public const int LevelForUnlockMP = 7;
}
