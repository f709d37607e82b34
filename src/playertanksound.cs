using UnityEngine;
/// <summary>
/// Player tank sound.
/// </summary>
[System.Serializable]
public class playertanksound : MonoBehaviour
{

    /// <summary>
    /// Player's sound clip.
    /// </summary>
    public AudioClip TankClip ;
    /// <summary>
    /// Start this instance.
    /// </summary>
    public virtual void Start ()
    {
        // Playing sound
        this.audio .PlayOneShot (TankClip,2f);

        // The method is found by its name string, so renaming TankSound silently stops the
        // repeats. First call after 10 seconds, then every 10.
        InvokeRepeating ("TankSound", 10f, 10f);
    }

    /// <summary>
    /// Every 10 seconds play the player's sound clip while the game is not paused.
    /// </summary>
    public virtual void TankSound ()
    {
        // The invoke keeps firing during pause; this check only skips the sound.
        if (GameControllerScript.isPause == false) {
            this.audio .PlayOneShot (TankClip,1);
            // Source volume stays at 0.1 and scales every later one-shot.
            this .audio .volume = 0.1f;
        }
    }

    /// <summary>
    /// Every frame update this instance.
    /// </summary>
    public virtual void Update ()
    {
        // If game is not paused and the player is not destoryed then return
        if (GameControllerScript.isPause == false && EnemyBulletCollision.isPlayerDestroyed == false)
            return;
    }
}
