/*
 * Holds references to sound on and off objects; Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class testjava : MonoBehaviour
{
    public GameObject soundon;
    public GameObject soundoff;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
