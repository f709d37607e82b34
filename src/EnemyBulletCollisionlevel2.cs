/*
 * A level-2 bullet collision handler that does nothing while GameControllerScript.isPause or
 * gameOver is set, or after EnemyBulletCollision.isPlayerDestroyed has been raised. Otherwise it
 * picks a branch from the tag of the hit object. Player hits take 20 from the shared
 * GameControllerScript.maxHealth. When that reaches zero or below, the player tank is destroyed, a
 * death effect and an optional sound are played, and the shared destroyed flag is raised so later
 * level-2 bullets stop reacting. Tower hits check the same threshold, while Terrain and Fench hits
 * only remove the bullet.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class EnemyBulletCollisionlevel2 : MonoBehaviour
{
    /// <summary>
    /// Played at the bullet's position when the player dies, only if the "Sound Status" pref is
    /// "False" or empty.
    /// </summary>
    public AudioClip explosionSound;

    /// <summary>
    /// Spawned at the bullet's position and rotation when the player dies, then destroyed after 1
    /// s.
    /// </summary>
    public Transform dieEffectsPrefab;

    public Transform smallExplosion;

    public GameObject smallExplosion1;

    public float timeOut = 3f;

    [NonSerialized]
    public static int playerPower = 100;

    /// <summary>
    /// A static counter separate from EnemyBulletCollision's, shared by all level-2 bullets and
    /// reset by each new bullet's Start.
    /// </summary>
    [NonSerialized]
    public static int countBulletCollision;

    public virtual void Start()
    {
        playerPower = 100;
        countBulletCollision = 0;
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // Because of this early return, a bullet that hits something while paused, after game over
        // or after the player's death stays alive.
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
            return;
        }
        if (other.gameObject.tag == "Player")
        {
            // The count goes from 0 to 1 and is reset at once, so damage is applied on each Player
            // hit. For example, a maxHealth of 40 falls to 20, then to 0 on the next hit.
            countBulletCollision++;
            GameControllerScript.isHealthFall = true;
            if (countBulletCollision == 1)
            {
                countBulletCollision = 0;
                GameControllerScript.maxHealth += -20;
                Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            // The death effect is placed at "Player Tank" before that object is destroyed below.
            if (GameControllerScript.maxHealth <= 0)
            {
                Transform deathEffect = (Transform)UnityEngine.Object.Instantiate(smallExplosion1.transform, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                EnemyBulletCollision.isPlayerDestroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                string soundStatus = PlayerPrefs.GetString("Sound Status");
                if (soundStatus == "False" || soundStatus == string.Empty)
                {
                    AudioSource.PlayClipAtPoint(explosionSound, base.transform.position);
                }
                Transform dieEffect = (Transform)UnityEngine.Object.Instantiate(dieEffectsPrefab, base.transform.position, base.transform.rotation);
                UnityEngine.Object.Destroy(dieEffect.gameObject, 1f);
                UnityEngine.Object.Destroy(GameObject.Find("Player Tank"));
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        if (other.gameObject.tag == "Tower")
        {
            // This branch checks maxHealth but never lowers it, so it only acts once health is
            // already zero or below.
            countBulletCollision++;
            GameControllerScript.isHealthFall = true;
            Transform explosion;
            if (countBulletCollision == 1)
            {
                countBulletCollision = 0;
                explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            if (GameControllerScript.maxHealth <= 0)
            {
                EnemyBulletCollision.isPlayerDestroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                string soundStatus = PlayerPrefs.GetString("Sound Status");
                if (soundStatus == "False" || soundStatus == string.Empty)
                {
                    AudioSource.PlayClipAtPoint(explosionSound, base.transform.position);
                }
                // explosion is set in both branches above, so it can be given a second timed
                // Destroy here.
                UnityEngine.Object.Destroy(explosion.gameObject, 1f);
                UnityEngine.Object.Destroy(GameObject.Find("Player Tank"));
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        // The capitalised "Terrain" tag and the "Fench" tag remove the bullet with no explosion
        // effect.
        if (other.gameObject.tag == "Terrain")
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        if (other.gameObject.tag == "Fench")
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
