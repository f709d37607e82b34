/*
 * Plays the clip soundbtnc once through the required AudioSource each time MakeSound is called;
 * overlapping calls layer.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class soundeffectsjava : MonoBehaviour
{
    public AudioClip soundbtnc;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void MakeSound()
    {
        audio.PlayOneShot(soundbtnc);
    }
}
