using UnityEngine;

[System.Serializable]
public class Enemy7Tracker : MonoBehaviour
{
    public GameObject closest, target;
    public GameObject closest2prev;

    public Enemy7Tracker()
    {
        target = closest;
    }

    // Use this for initialization
    void Start()
    {
        closest2prev = target;
    }

    // Update is called once per frame
    void Update()
    {
        target = closest;
        GameObject[] gos;
        // If no Enemy7 exists, the loop is skipped and target keeps the last closest, which may be
        // unset or destroyed; then there is nothing to aim at.
        gos = GameObject.FindGameObjectsWithTag("Enemy7");
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - transform.position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {

                closest = go;
                distance = curDistance;

            }

            target = closest;
        }

        if (target == null)
            return;
        Vector3 tar1 = target.transform.position - transform.position;
        // Turns at most 1.3 radians per second, about 0.022 per frame at 60 fps. A zero magnitude
        // delta keeps the ray at unit length.
        var step = 1.3f * Time.deltaTime;
        Vector3 newTar = Vector3.RotateTowards(transform.forward, tar1, step, 0.0F);
        Debug.DrawRay(transform.position, newTar, Color.red);
        transform.rotation = Quaternion.LookRotation(newTar);


    }

    public void setXGO(GameObject proposedValue)
    {
        if (proposedValue != target)
        {
            ((Behaviour)target.GetComponent(typeof(TextureOnObjects))).enabled = false;
            target = proposedValue;
        }
    }
}
