/*
 * Each frame, finds the object named Main_Turre and turns this object toward it by at most 1.5
 * radians per second, keeping forward at unit length. It draws the new facing as a red debug ray.
 */
using System;
using UnityEngine;

[Serializable]
public class lookattank : MonoBehaviour
{
    public GameObject thetank;
    public GameObject parent;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        thetank = GameObject.Find("Main_Turre");
        Vector3 targetDir = thetank.transform.position - transform.position;
        float step = 1.5f * Time.deltaTime;
        Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0f);
        Debug.DrawRay(transform.position, newDir, Color.red);
        transform.rotation = Quaternion.LookRotation(newDir);
    }
}
