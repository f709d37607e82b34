/*
 * On start, stores "soff" under PlayerPrefs key "s", the same key stogleon writes.
 */
using System;
using UnityEngine;

[Serializable]
public class stogle : MonoBehaviour
{
    public virtual void Start()
    {
        PlayerPrefs.SetString("s", "soff");
    }

    public virtual void Update()
    {
    }
}
