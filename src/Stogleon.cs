/*
 * On start, stores "son" under PlayerPrefs key "s", the same key stogle writes.
 */
using System;
using UnityEngine;

[Serializable]
public class stogleon : MonoBehaviour
{
    public virtual void Start()
    {
        PlayerPrefs.SetString("s", "son");
    }

    public virtual void Update()
    {
    }
}
