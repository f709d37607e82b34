/*
 * Drives the in-game pause and fail screens each frame from static flags in GameControllerScript
 * and pausebuttons. Update mutes or unmutes audio, hides the controls, freezes time, shows the ad
 * or fail panels, and writes matching PlayerPrefs flags. OnGUI draws the health bar, kill counter
 * and score art only while play is running. Update copies maxHealth into healthValue, and OnGUI
 * reads that copy for the bar width.
 */
using System;
using UnityEngine;

[Serializable]
public class pauseDialog : MonoBehaviour
{
    public UnityEngine.GameObject AdPanel;

    public UnityEngine.GameObject pauseButton;

    public UnityEngine.GameObject failDialog;

    public UnityEngine.Texture2D healthbgTexture;

    public UnityEngine.Texture ScoreTexture;

    public UnityEngine.Texture joystickBK;

    public UnityEngine.Texture fireButton;

    public UnityEngine.Texture2D healthbarTexture;

    public UnityEngine.GUIStyle myStyle;

    public UnityEngine.Font myFont;

    public int healthValue;

    public UnityEngine.GameObject joyStickObject;

    public UnityEngine.GameObject fireButtonN;

    public virtual void Start()
    {
        // Static values outlive scene reloads, so health, kill count and the player-destroyed flag
        // are reset here.
        GameControllerScript.maxHealth = 100;
        GameControllerScript.enemyhitbyplayer = 0;
        EnemyBulletCollision.isPlayerDestroyed = false;
    }

    public virtual void Update()
    {
        print("Pause=" + GameControllerScript.isPause);
        if (pausebuttons.GameSound)
            AudioListener.volume = 1f;
        else
            AudioListener.volume = 0f;
        // OnGUI sizes the health bar from this copy rather than from maxHealth directly.
        healthValue = GameControllerScript.maxHealth;
        // Pause and death both freeze time and hide the controls. Update still runs at a time
        // scale of 0, so clearing isPause restores play on the next frame.
        if (GameControllerScript.isPause || GameControllerScript.maxHealth <= 0)
        {
            joyStickObject.gameObject.SetActive(false);
            fireButtonN.gameObject.SetActive(false);
            PlayerPrefs.SetInt("pauseGame", 1);
            Time.timeScale = 0f;
        }
        else
        {
            PlayerPrefs.SetInt("pauseGame", 0);
            fireButtonN.gameObject.SetActive(true);
            joyStickObject.gameObject.SetActive(true);
            Time.timeScale = 1f;
        }
        // The ad panel appears only for a pause, not for a death.
        if (GameControllerScript.isPause)
        {
            AdPanel.gameObject.SetActive(true);
            pauseButton.gameObject.SetActive(false);
            PlayerPrefs.SetInt("PauseForAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("PauseForAds", 0);
            AdPanel.gameObject.SetActive(false);
            pauseButton.gameObject.SetActive(true);
        }
        // This runs after the pause block, so on death it hides the pause button again even though
        // the branch above just showed it.
        if (GameControllerScript.maxHealth <= 0)
        {
            PlayerPrefs.SetInt("failForAds", 1);
            pauseButton.gameObject.SetActive(false);
            failDialog.gameObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("failForAds", 0);
            failDialog.gameObject.SetActive(false);
        }
    }

    public virtual void OnGUI()
    {
        myStyle.font = myFont;
        // The font scales with screen height; a 1080-pixel-high screen gives size 54.
        myStyle.fontSize = (int)(Screen.height * 0.05f);
        if (!GameControllerScript.isPause && GameControllerScript.maxHealth > 0)
        {
            GUI.DrawTexture(
                new Rect(
                    Screen.width * 0.1f,
                    Screen.height * 0.035f,
                    Screen.width * 0.3f,
                    Screen.height * 0.06f
                ), healthbgTexture);
            // The bar width grows with health: at 100 health it is 0.218 of the screen width,
            // about 418 pixels on a 1920-wide screen. Its height is a fraction of the width, not
            // the height.
            GUI.DrawTexture(
                new Rect(
                    Screen.width * 0.166f,
                    Screen.height * 0.0525f,
                    Screen.width * (0.00218f * healthValue),
                    Screen.width * 0.015f
                ), healthbarTexture);
            // The label shows kills against a fixed total of 40, as in "12/ 40".
            GUI.Label(
                new Rect(
                    Screen.width * 0.6f,
                    Screen.width * 0.029f,
                    Screen.width * 0.4f,
                    Screen.width * 0.4f
                ), GameControllerScript.enemyhitbyplayer + "/ " + 40, myStyle);
            GUI.DrawTexture(
                new Rect(
                    Screen.width * 0.5f,
                    Screen.width * 0.015f,
                    Screen.width * 0.25f,
                    Screen.height * 0.1f
                ), ScoreTexture);
        }
    }

    public virtual void Main()
    {
    }
    public pauseDialog() {}
}
