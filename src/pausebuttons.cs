using System;
using UnityEngine;

/// <summary>
/// Script of the pause, resume, quit-box and sound buttons; code tells which button it is.
/// </summary>
[Serializable]
public class pausebuttons : MonoBehaviour
{
    [NonSerialized]
    public static bool GameSound = true;
    public int code;

    public virtual void OnMouseDown()
    {
        // Code 0 toggles the sound. 1 pauses, 11 resumes and 2 closes the quit box; activeGuiLayers
        // shows and hides the panels for these codes.
        if (code == 0)
        {
            GameSound = !GameSound;
        }
        else
        {
            GameControllerScript.isPause = code == 1;
            activeGuiLayers.activeVar = code;
        }
    }
}
