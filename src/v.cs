/*
 * Sways around the y axis between 0 and 60 degrees, at ten degrees per second.
 */
using UnityEngine;

public class v : MonoBehaviour {

	void Start () {

	}

	void Update () {
		transform.rotation = Quaternion.Euler (0, Mathf.PingPong(Time.time*10, 60), 0);
	}
}
