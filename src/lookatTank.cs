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
        // The turret is found by name every frame. Update throws if no object has this name.
        thetank = GameObject.Find("Main_Turre");
        Vector3 position = thetank.transform.position;
        Vector3 position2 = transform.position;
        Vector3 vector = position - position2;
        Vector3 forward = transform.forward;
        // Turns at most 1.5 radians per second toward the turret. The ray shows only in the
        // editor.
        float num = 1.5f * Time.deltaTime;
        Vector3 vector2 = Vector3.RotateTowards(forward, vector, num, 0f);
        Debug.DrawRay(transform.position, vector2, Color.red);
        transform.rotation = Quaternion.LookRotation(vector2);
    }
}
