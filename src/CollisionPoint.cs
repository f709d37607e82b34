/*
 * Empty behaviour whose Start and Update hooks do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class collisionpoint : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
