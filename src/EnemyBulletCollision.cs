/*
 * Handles what happens when an enemy bullet hits something: the hit object's tag picks a branch,
 * and each branch spawns smallExplosion, removes that effect after 0.9 s and destroys the bullet.
 * Player hits take 20 from the shared GameControllerScript.maxHealth and set isHealthFall. Tower
 * hits set isHealthFall and check the same health value. When maxHealth is zero or below, the
 * player object is removed and isPlayerDestroyed is raised. Friend tanks are counted in the static
 * hitf1 and hitf2 and are removed on their second hit. All static fields are shared by every
 * bullet of this class, so each new bullet's Start resets some of them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class EnemyBulletCollision : MonoBehaviour
{
    /// <summary>
    /// Played at the bullet's position when a Tower hit finds maxHealth at zero or below, but only
    /// if the "Sound Status" pref is "False" or empty.
    /// </summary>
    public AudioClip explosionSound;

    public Transform dieEffectsPrefab;

    /// <summary>
    /// Spawned on every hit this script handles; each copy is destroyed 0.9 s later.
    /// </summary>
    public Transform smallExplosion;

    /// <summary>
    /// Its transform is spawned at "Player Tank" when a Player hit leaves maxHealth at zero or
    /// below, and is destroyed after 0.2 s.
    /// </summary>
    public GameObject smallExplosion1;

    public float timeOut = 3f;

    [NonSerialized]
    public static int playerPower = 100;

    /// <summary>
    /// Only the Tower branch increments it, and that branch resets it to zero once it reaches one,
    /// so after a Tower hit it is back at zero.
    /// </summary>
    [NonSerialized]
    public static int countBulletCollision;

    /// <summary>
    /// Raised once the player dies; EnemyBulletCollisionlevel2 reads it and ignores every later
    /// hit.
    /// </summary>
    [NonSerialized]
    public static bool isPlayerDestroyed;

    [NonSerialized]
    public static bool isfriend1destroyed;

    [NonSerialized]
    public static bool isfriend2destroyed;

    [NonSerialized]
    public static int pref_Tank_Health;

    [NonSerialized]
    public static int count;

    public int h_count;

    /// <summary>
    /// Counts hits on the friend1 object across all bullets, because it is static. It goes back to
    /// zero when friend1 is destroyed on its second hit.
    /// </summary>
    [NonSerialized]
    public static int hitf1;

    [NonSerialized]
    public static int hitf2;

    /// <summary>
    /// Runs as each bullet is created, so every new bullet resets the shared playerPower and
    /// countBulletCollision and writes 0 to the "pref_Tank_Health" pref. hitf1, hitf2 and the
    /// destroyed flags are not reset here.
    /// </summary>
    public virtual void Start()
    {
        playerPower = 100;
        countBulletCollision = 0;
        h_count = 0;
        PlayerPrefs.SetInt("pref_Tank_Health", 0);
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // Each Player hit takes 20 from maxHealth. For example, starting from 100, the fifth hit
        // brings it to 0 and runs the death block below.
        if (other.gameObject.tag == "Player")
        {
            GameControllerScript.isHealthFall = true;
            GameControllerScript.maxHealth += -20;
            // Both branches spawn the same explosion at the object named "Player Tank" and destroy
            // this bullet.
            if (countBulletCollision == 1)
            {
                countBulletCollision = 0;
                print("player is hitted explosion");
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
            // The death effect is spawned first because its position is read from "Player Tank",
            // which is destroyed a few lines later.
            if (GameControllerScript.maxHealth <= 0)
            {
                print(RuntimeServices.op_Addition("maxHealth  =", GameControllerScript.maxHealth));
                Transform deathEffect = (Transform)UnityEngine.Object.Instantiate(smallExplosion1.transform, GameObject.Find("Player Tank").transform.position, Quaternion.Euler(0f, 0f, 0f));
                isPlayerDestroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                string soundStatus = PlayerPrefs.GetString("Sound Status");
                print("destroy prefab generated");
                UnityEngine.Object.Destroy(deathEffect.gameObject, 0.2f);
                UnityEngine.Object.Destroy(GameObject.Find("Player Tank"));
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        // friend1 survives its first hit. The second hit makes hitf1 reach 2, which destroys
        // friend1, raises isfriend1destroyed and resets the count.
        if (other.gameObject.tag == "friend1")
        {
            hitf1++;
            Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("friend1").transform.position, Quaternion.Euler(0f, 0f, 0f));
            UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
            UnityEngine.Object.Destroy(base.gameObject);
            if (hitf1 >= 2)
            {
                isfriend1destroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                hitf1 = 0;
            }
        }
        // Same two-hit rule as friend1. The print runs after the reset, so it always shows 0.
        if (other.gameObject.tag == "friend2")
        {
            hitf2++;
            Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, GameObject.Find("friend2").transform.position, Quaternion.Euler(0f, 0f, 0f));
            UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
            UnityEngine.Object.Destroy(base.gameObject);
            if (hitf2 >= 2)
            {
                isfriend2destroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                hitf2 = 0;
                print(RuntimeServices.op_Addition("now hit value is of friend2",hitf2));
            }
        }
        // Starting from zero, the increment makes the count 1, so the first branch runs and resets
        // it. maxHealth is only checked here, not lowered.
        if (other.gameObject.tag == "Tower")
        {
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
            // explosion is assigned in both branches above, so it is set here. It gets a second
            // timed Destroy of 1 s.
            if (GameControllerScript.maxHealth <= 0)
            {
                isPlayerDestroyed = true;
                UnityEngine.Object.Destroy(other.gameObject);
                string soundStatus = PlayerPrefs.GetString("Sound Status");
                if (soundStatus == "False" || soundStatus == string.Empty)
                {
                    AudioSource.PlayClipAtPoint(explosionSound, base.transform.position);
                }
                UnityEngine.Object.Destroy(explosion.gameObject, 1f);
                UnityEngine.Object.Destroy(GameObject.Find("Player Tank"));
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        // A lowercase "terrain" tag and a "Fench" tag only show an explosion at the bullet's own
        // position and rotation, then remove the bullet.
        if (other.gameObject.tag == "terrain")
        {
            Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, base.transform.position, base.transform.rotation);
            UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
            UnityEngine.Object.Destroy(base.gameObject);
        }
        if (other.gameObject.tag == "Fench")
        {
            Transform explosion = (Transform)UnityEngine.Object.Instantiate(smallExplosion, base.transform.position, base.transform.rotation);
            UnityEngine.Object.Destroy(explosion.gameObject, 0.9f);
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
