/*
 * Holds references to sound on and off buttons; Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class soundbtnmenu : MonoBehaviour
{
    public GameObject gamesoundonbtn;
    public GameObject gamesoundoffbtn;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
