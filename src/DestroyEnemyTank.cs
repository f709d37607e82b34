/*
 * Destroys this enemy tank when it is hit by a player bullet or a player cannon shell, and counts
 * each kind of hit in its own static GameControllerScript counter. Both branches spawn a small
 * explosion and a death effect at the tank's position and rotation. The projectile is deleted at
 * once and the tank after 0.2 seconds. The death effect lasts 2 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyenemytank : MonoBehaviour
{
    public Transform bullet;
    public Transform enemyTurretPosition;
    public AudioClip bulletSound;
    public Transform dieEffectsPrefab;
    public Transform smallExplosion;
    public Transform fireEffect;
    /// <summary>
    /// Destroy takes seconds, so the default 10000 keeps the small explosion alive for about 2.8
    /// hours.
    /// </summary>
    public float timeOut = 10000f;
    public AudioClip explosionSound;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "playertankbullet")
        {
            GameControllerScript.enemyhitbyplayer++;
            Transform explosionEffect = (Transform)Instantiate(smallExplosion, transform.position, transform.rotation);
            Destroy(explosionEffect.gameObject, timeOut);
            Destroy(gameObject, 0.2f);
            Destroy(other.gameObject);
            Transform dieEffect = (Transform)Instantiate(dieEffectsPrefab, transform.position, transform.rotation);
            Destroy(dieEffect.gameObject, 2f);
        }
        if (other.gameObject.tag == "playercannon")
        {
            GameControllerScript.enemyhitbytanks++;
            Transform explosionEffect = (Transform)Instantiate(smallExplosion, transform.position, transform.rotation);
            Destroy(explosionEffect.gameObject, timeOut);
            Destroy(gameObject, 0.2f);
            Destroy(other.gameObject);
            Transform dieEffect = (Transform)Instantiate(dieEffectsPrefab, transform.position, transform.rotation);
            Destroy(dieEffect.gameObject, 2f);
        }
    }
}
