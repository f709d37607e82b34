using System;
using UnityEngine;

/// <summary>
/// Script of the pause, resume, quit-box and sound buttons.
/// </summary>
[Serializable]
public class pausebuttons : MonoBehaviour
{
    [NonSerialized]
    public static bool GameSound = true;
}
