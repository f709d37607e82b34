/*
 * Releases tanks in three waves. A wave counts as cleared once no MeshCollider is found under any
 * of its objects. The next wave is then activated. The tankActive flags gate each step so that it
 * runs once. This needs at least twelve tankArray entries and three tankActive entries. The order
 * is tank 0, then 1 and 5, then 2, 3, 4 and 6, then 7 to 11.
 */
using UnityEngine;


[System.Serializable]
public class TankSequence : MonoBehaviour
{

    public GameObject[] tankArray;

    public bool[] tankActive;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame

    void Update()
    {
        if (tankArray[0].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && !tankActive[0])
        {
            tankArray[1].SetActive(true);
            tankArray[5].SetActive(true);
            tankActive[0] = true;
            // Clearing tankActive[1] arms the second step. While that flag is true, the check
            // below is skipped.
            tankActive[1] = false; print(tankActive[1]);
        }




        if (tankArray[1].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && tankArray[5].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && !tankActive[1])
        {
            tankArray[2].SetActive(true);
            tankArray[3].SetActive(true);
            tankArray[4].SetActive(true);
            tankArray[6].SetActive(true);
            tankActive[1] = true;
            // Arms the final step in the same way.
            tankActive[2] = false;

        }


        if (tankArray[2].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && tankArray[3].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && tankArray[4].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && tankArray[6].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 && !tankActive[2])
        {
            tankArray[7].SetActive(true);
            tankArray[8].SetActive(true);
            tankArray[9].SetActive(true);
            tankArray[10].SetActive(true);
            tankArray[11].SetActive(true);
            tankActive[2] = true;
        }
    }
}
