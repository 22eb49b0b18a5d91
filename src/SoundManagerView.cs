using UnityEngine;

/// <summary>
/// The game's sound switch: while muted, no sound plays.
/// </summary>
public class SoundManagerView : MonoBehaviour
{
    public static bool IsMuted { get; private set; }

    /// <summary>
    /// The sound last played, while not muted (sounds are names only here).
    /// </summary>
    public static string LastSound { get; private set; }

    public static void MuteSound(bool mute)
    {
        IsMuted = mute;
    }

    public static void PlayDecreaseBet()
    {
        Play("DecreaseBet");
    }

    public static void PlayIncreaseBet()
    {
        Play("IncreaseBet");
    }

    public static void PlayGeneric()
    {
        Play("Generic");
    }

    public static void PlaySwipeNextPage()
    {
        Play("SwipeNextPage");
    }

    private static void Play(string sound)
    {
        if (!IsMuted)
        {
            LastSound = sound;
        }
    }
}
