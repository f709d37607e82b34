/*
 * Plays the tank clip at volume scale 2 on start, then every 15 s replays it if
 * pausebuttons.GameSound is true, or mutes the AudioSource if not. Update logs the pause and
 * player-destroyed flags every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class playertanksoundmenu : MonoBehaviour
{
    public AudioClip playertanksound;

    public virtual void Start()
    {
        audio.PlayOneShot(playertanksound, 2f);
        InvokeRepeating("TankSound", 15f, 15f);
    }

    public virtual void TankSound()
    {
        if (pausebuttons.GameSound)
        {
            print("the sound");
            audio.PlayOneShot(playertanksound, 2f);
            audio.volume = 1;
        }
        else
        {
            audio.volume = 0;
        }
    }

    public virtual void Update()
    {
        print("Pause Sound" + GameControllerScript.isPause);
        print("Destroy Sound" + EnemyBulletCollision.isPlayerDestroyed);
    }
}
