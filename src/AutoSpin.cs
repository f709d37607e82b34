/*
 * Spins its object about the world up axis at 10 degrees per second, independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoSpin : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(Vector3.up * 10f * Time.deltaTime, Space.World);
    }
}
