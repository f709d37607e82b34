/*
 * Declares an empty MonoBehaviour that adds no behaviour to its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class TurretScript : MonoBehaviour
{
}
