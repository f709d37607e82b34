/*
 * Switches the pause, quit and HUD panels each frame from the shared static code activeVar, and
 * writes whether zooming is allowed to PlayerPrefs under "zoom". Codes 1 and 11 open and close the
 * pause dialog, and code 2 closes the quit box. Each of those branches sets activeVar back to 0 so
 * it runs only once. Code 3 is never reset here, so it rewrites "zoom" on every frame. Pressing
 * Escape opens the quit box and freezes game time by setting timeScale to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class activeGuiLayers : MonoBehaviour
{
    /// <summary>
    /// Static, so any script can set it to request a panel change for every instance at once.
    /// </summary>
    [NonSerialized]
    public static int activeVar;
    public GameObject pausebutton;
    public GameObject missionfaildialog1;
    public GameObject quitbox;
    public GameObject pausedialog;
    public GameObject missioncomplete1;

    public virtual void Start()
    {
        pausebutton.SetActive(value: true);
        PlayerPrefs.SetString("zoom", "true");
    }

    public virtual void Update()
    {
        if (activeVar == 1)
        {
            pausebutton.SetActive(value: false);
            print("i am working");
            pausedialog.SetActive(value: true);
            PlayerPrefs.SetString("zoom", "false");
            activeVar = 0;
        }
        if (activeVar == 11)
        {
            pausebutton.SetActive(value: true);
            print("pause shown");
            pausedialog.SetActive(value: false);
            PlayerPrefs.SetString("zoom", "true");
            activeVar = 0;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("escape function");
            pausebutton.SetActive(value: false);
            quitbox.SetActive(value: true);
            Time.timeScale = 0f;
            PlayerPrefs.SetString("zoom", "false");
        }
        if (activeVar == 2)
        {
            pausebutton.SetActive(value: true);
            print("pause shown");
            quitbox.SetActive(value: false);
            PlayerPrefs.SetString("zoom", "true");
            activeVar = 0;
        }
        if (activeVar == 3)
        {
            PlayerPrefs.SetString("zoom", "true");
            print("active zoom value true");
        }
    }
}
