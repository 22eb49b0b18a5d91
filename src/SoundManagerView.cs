using UnityEngine;

/// <summary>
/// The game's sound switch: while muted, no sound plays.
/// </summary>
public class SoundManagerView : MonoBehaviour
{
    public static bool IsMuted { get; private set; }

    public static void MuteSound(bool mute)
    {
        IsMuted = mute;
    }
}
