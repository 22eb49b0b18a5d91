/*
 * MonoBehaviour with an empty Start, so adding it to an object changes nothing.
 */
using UnityEngine;

using Assets.Scripts.Utils.CameraHandler;

/// <summary>
/// ScreenResizer
/// </summary>
public class ScreenResizer : MonoBehaviour
{
    void Start()
    {
    }
}
