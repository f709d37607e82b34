using UnityEngine;

[System.Serializable]
public class Enemy3Tracker : MonoBehaviour
{
    public GameObject closest, target;
    public Camera Camera;
    private Plane[] planes;

    // Use this for initialization
    void Start()
    {

        planes = GeometryUtility.CalculateFrustumPlanes(Camera);
    }

    // Update is called once per frame
    void Update()
    {
        // target starts each frame as last frame's closest, which may be unset or destroyed.
        target = closest;
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy3");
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

            // Called for each object, so the highlight follows the nearest-so-far and ends on the
            // nearest.
            setXGO(closest);
        }

        if (target == null)
            return;
        // Aims once, at the nearest, turning at most 1.5 rad/s.
        Vector3 tar1 = target.transform.position - transform.position;
        var step = 1.5f * Time.deltaTime;
        Vector3 newTar = Vector3.RotateTowards(transform.forward, tar1, step, 0.0F);
        Debug.DrawRay(transform.position, newTar, Color.red);
        transform.rotation = Quaternion.LookRotation(newTar);
    }

    public void setXGO(GameObject proposedValue)
    {
        if (proposedValue != target)
        {
            if (target != null)
                ((Behaviour)target.GetComponent(typeof(TextureOnObjects))).enabled = false;
            target = proposedValue;
            ((Behaviour)target.GetComponent(typeof(TextureOnObjects))).enabled = true;
        }
    }
}
