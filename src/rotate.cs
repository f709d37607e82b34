/*
 * Spins its object about its local Y axis at 1000 degrees per second while the game is not paused
 * and GameControllerScript.maxHealth is above 0.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!GameControllerScript.isPause && GameControllerScript.maxHealth > 0)
        {
            transform.Rotate(0f, 1000 * Time.deltaTime, 0f);
        }
    }
}
