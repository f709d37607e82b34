/*
 * Turns this object to face the target transform every frame.
 */
using UnityEngine;

public class camrarotatenewgame : MonoBehaviour {
	public Transform target;

	void Start () {

	}

	void Update () {
		transform.LookAt (target);
	}
}
